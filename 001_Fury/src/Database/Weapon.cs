using UnityEngine;
using System.Reflection;
using Fury.Database;

namespace Fury.Database
{
	/// <summary>
	/// A unit's weapon. An attack winds up for PreDelay, hits, follows through for PostDelay, then cools
	/// down for Cooldown seconds. Range is measured edge to edge.
	/// </summary>
	public class Weapon : ChangeSource
	{
		#region Serialized Info
		[SerializeField] [ObfuscationAttribute(Feature = "renaming",Exclude = true)] private float _Range = 5;
		[SerializeField] [ObfuscationAttribute(Feature = "renaming",Exclude = true)] private float _Cooldown = 1;
		[SerializeField] [ObfuscationAttribute(Feature = "renaming",Exclude = true)] private float _PreDelay = 0.25f;
		[SerializeField] [ObfuscationAttribute(Feature = "renaming",Exclude = true)] private float _PostDelay = 0.25f;
		[SerializeField] [ObfuscationAttribute(Feature = "renaming",Exclude = true)] private int _Damage = 10;
		#endregion

		#region Public Members
		public float Range { get { return _Range; } }
		public float Cooldown { get { return _Cooldown; } }
		public float PreDelay { get { return _PreDelay; } }
		public float PostDelay { get { return _PostDelay; } }
		public int Damage { get { return _Damage; } }
		#endregion

		#region Virtuals
		public virtual void OnAttackBegin(Behaviors.Unit attacker, Behaviors.Unit target)
		{
		}

		/// <summary>
		/// Runs when the wind-up ends. The default deals Damage to the target with this weapon as the
		/// source; a target that is not a unit arrives as null and takes none.
		/// </summary>
		public virtual void OnAttackComplete(Behaviors.Unit attacker, Behaviors.Unit target)
		{
			if(target != null)
			{
				target.ModifyHealth(-Damage, attacker, this);
			}
		}
		#endregion
	}
}
