/*
 * Base definition for an ability: serialized cast settings with read-only accessors, plus virtual
 * hooks for checking use and for the begin, channel, interrupt and end stages of a cast. The
 * defaults allow any use and do nothing, so subclasses override only the stages they need.
 * OnBeginCast returns an object tag, OnChannel takes a tag with the elapsed time and returns one,
 * and the interrupt and end hooks also receive a tag.
 */
using UnityEngine;
using System.Reflection;
using Fury.Database;
using Fury.Modifiers;

namespace Fury.Database
{
	public abstract class Ability : ChangeSource
	{
		#region Serialized Info
		[ObfuscationAttribute(Feature = "renaming",Exclude = true)]	[SerializeField] private Texture2D _Icon;
		[ObfuscationAttribute(Feature = "renaming",Exclude = true)]	[SerializeField] private GameObject _Effect;
		[ObfuscationAttribute(Feature = "renaming",Exclude = true)]	[SerializeField] private bool _CastMobile;
		/// <summary>
		/// The defaults are a one-second cast time, a cast range of 5 and a one-second cooldown.
		/// </summary>
		[SerializeField] [ObfuscationAttribute(Feature = "renaming",Exclude = true)] private float _CastTime = 1;
		[SerializeField] [ObfuscationAttribute(Feature = "renaming",Exclude = true)] private float _CastRange = 5;
		[ObfuscationAttribute(Feature = "renaming",Exclude = true)]	[SerializeField] private float _CastCooldown = 1;
		[SerializeField] [ObfuscationAttribute(Feature = "renaming",Exclude = true)] private bool _RequiresTarget;
		#endregion

		#region Public Members
		public Texture2D Icon { get { return _Icon; } }
		public GameObject Effect { get { return _Effect; } }
		public float CastTime { get { return _CastTime; } }
		public bool CastMobile { get { return _CastMobile; } }
		public float CastRange { get { return _CastRange; } }
		public float CastCooldown { get { return _CastCooldown; } }
		public bool RequiresTarget { get { return _RequiresTarget; } }
		#endregion

		#region Virtuals
		public virtual bool OnCheckUse(Behaviors.Unit caster)
		{
			return true;
		}

		public virtual bool OnCheckUseOnTarget(Behaviors.Unit caster, Behaviors.Targetable target, Vector3 position)
		{
			return true;
		}

		public virtual object OnBeginCast(Behaviors.Unit caster, Behaviors.Targetable target, Vector3 position)
		{
			return null;
		}
		/// <summary>
		/// By default this returns the tag it was given, unchanged.
		/// </summary>
		public virtual object OnChannel(object tag, float time, Behaviors.Unit caster, Behaviors.Targetable target, Vector3 position)
		{
			return tag;
		}
		public virtual void OnInterruptedCast(object tag, Behaviors.Unit caster, Behaviors.Targetable target, Vector3 position)
		{
		}
		public virtual void OnEndCast(object tag, Behaviors.Unit caster, Behaviors.Targetable target, Vector3 position)
		{
		}
		#endregion
	}
}
