using UnityEngine;
using System.Reflection;
using Fury.Database;
using Fury.General;

namespace Fury.Database
{
	/// <summary>
	/// Definition for a map: its commander slots and the level a game on it loads.
	/// </summary>
	public class Map : Definition
	{
		#region Serialized Info
		[SerializeField] [ObfuscationAttribute(Feature = "renaming",Exclude = true)] private Commander[] _Commanders;
		[SerializeField] [ObfuscationAttribute(Feature = "renaming",Exclude = true)] private string _Level;
		#endregion

		#region Public Members
		/// <summary>
		/// The slots in order; each slot's DefaultIndex is its place in the list.
		/// </summary>
		public ReadOnlyList<Commander> Commanders
		{
			get
			{
				ReadOnlyList<Commander> slots = new ReadOnlyList<Commander>(_Commanders, true);
				
				for(int i = 0; i < slots.Count; i++)
				{
					slots[i].DefaultIndex = (CommanderIndices)i;
				}
				
				return slots;
			}
		}
		public string Level { get { return _Level; } }
		#endregion
	}
}
