/*
 * A Definition with no members of its own; Ability, Status and Token derive from it, and
 * health-change modifiers take it as the source of a change.
 */
using UnityEngine;
using Fury.Database;

namespace Fury.Database
{
	public class ChangeSource : Definition
	{
		#region Constructors
		public ChangeSource()
		{
		}
		#endregion
	}
}
