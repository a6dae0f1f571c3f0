/*
 * Base for all database definitions: it derives an int ID from the concrete type and the asset
 * name, and uses that ID as the hash code and as an implicit int conversion.
 */
using System;
using UnityEngine;
using Fury.Database;

namespace Fury.Database
{
	public class Definition : ScriptableObject
	{
		#region Serialized Info
		private int _DefinitionID;
		#endregion

		#region Public Instance Members
		/// <summary>
		/// The ID is recomputed from the full type name plus the asset name on every read, so
		/// renaming the asset changes it. The field only caches the last result.
		/// </summary>
		public int DefinitionID { get { _DefinitionID = (GetType().FullName + Name).GetHashCode(); return _DefinitionID; } }
		public string Name { get { return name; } }
		#endregion

		#region Object Override Members
		public override int GetHashCode()
		{
			return DefinitionID;
		}
		#endregion

		#region Definition Override Members
		/// <summary>
		/// Lets a Definition be passed where an int ID is expected. A null Definition throws
		/// NullReferenceException here.
		/// </summary>
		public static implicit operator int(Definition i)
		{
			return i.DefinitionID;
		}
		#endregion
	}
}
