/*
 * Token definition with a public icon and empty virtual hooks for a token stack being created,
 * being removed, or having the value at a byte index change from one short to another.
 */
using System.Collections.Generic;
using UnityEngine;
using Fury.Modifiers;
using Fury.Behaviors;

namespace Fury.Database
{
	public class Token : ChangeSource
	{
		public Texture2D Icon;

		public virtual void OnTokenStackStateChanged(Stack stack, byte index, short oldVal, short newVal)
		{
		}
		public virtual void OnTokenStackCreated(Stack stack)
		{
		}
		public virtual void OnTokenStackRemoved(Stack stack)
		{
		}
	}
}
