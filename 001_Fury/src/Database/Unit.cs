using UnityEngine;
using System.Reflection;
using Fury.Database;
using Fury.General;

namespace Fury.Database
{
	/// <summary>
	/// Definition for a unit: its health, speed, weapon, abilities and energy generators.
	/// </summary>
	public class Unit : Targetable
	{
		#region Serialized Info
		[SerializeField] [ObfuscationAttribute(Feature = "renaming",Exclude = true)] private int _Health = 100;
		[SerializeField] [ObfuscationAttribute(Feature = "renaming",Exclude = true)] private float _Speed = 3.5f;
		[SerializeField] [ObfuscationAttribute(Feature = "renaming",Exclude = true)] private Weapon _Weapon;
		[SerializeField] [ObfuscationAttribute(Feature = "renaming",Exclude = true)] private Ability[] _Abilities;
		[SerializeField] [ObfuscationAttribute(Feature = "renaming",Exclude = true)] private Generator[] _Generators;
		[SerializeField] [ObfuscationAttribute(Feature = "renaming",Exclude = true)] private bool _RegisterForTriggers;
		#endregion

		#region Public Members
		public int Health { get { return _Health; } }
		/// <summary>
		/// World units per second.
		/// </summary>
		public float Speed { get { return _Speed; } }
		/// <summary>
		/// Null for a unit that does not attack.
		/// </summary>
		public Weapon Weapon { get { return _Weapon; } }
		public ReadOnlyList<Ability> Abilities { get { return new ReadOnlyList<Ability>(_Abilities, true); } }
		public ReadOnlyList<Generator> Generators { get { return new ReadOnlyList<Generator>(_Generators, true); } }
		/// <summary>
		/// When set, the unit entering a trigger is relayed to the Manager's event.
		/// </summary>
		public bool RegisterForTriggers { get { return _RegisterForTriggers; } }
		#endregion
	}
}
