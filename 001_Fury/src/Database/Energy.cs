/*
 * A Definition with no members of its own; Generator refers to it as the kind of energy it holds.
 */
using UnityEngine;
using Fury.Database;

namespace Fury.Database
{
	public class Energy : Definition
	{
		#region Constructors
		public Energy()
		{
		}
		#endregion
	}
}
