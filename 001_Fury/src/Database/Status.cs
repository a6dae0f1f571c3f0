/*
 * Base definition for a timed status, with a duration that defaults to 4 and an effect object. The
 * nested interfaces are optional modifiers a status subclass can implement: health, health change
 * taken and caused, speed, stun, orderability and periodic updates. Each of their methods receives
 * the units involved. OnStatusAdded returns an object tag and OnStatusRemoved receives a tag; both
 * defaults do nothing.
 */
using UnityEngine;
using System.Linq;
using System.Reflection;
using Fury.Database;
using Fury.Modifiers;
using Fury.Behaviors;

namespace Fury.Database
{
	public abstract class Status : ChangeSource
	{
		#region Serialized Info
		[ObfuscationAttribute(Feature = "renaming",Exclude = true)] [SerializeField] private float _Duration = 4;
		[ObfuscationAttribute(Feature = "renaming",Exclude = true)]	[SerializeField] private GameObject _Effect;
		#endregion

		#region Public Instance Members
		public GameObject Effect { get { return _Effect; } }
		public float Duration { get { return _Duration; } }
		#endregion

		#region Active Status Effect Implementations
		public interface IHealth
		{
			int GetModifier(Behaviors.Unit from, Behaviors.Unit target);
		}
		public interface IHealthChange
		{
			/// <summary>
			/// IHealthChange puts the target before the changer, and IHealthChangeCaused puts them
			/// the other way round, so the argument order differs between the two.
			/// </summary>
			float GetModifier(Behaviors.Unit target, Behaviors.Unit changer, ChangeSource source, int baseAmount);
		}
		public interface IHealthChangeCaused
		{
			float GetModifier(Behaviors.Unit changer, Behaviors.Unit target, ChangeSource source, int baseAmount);
		}
		public interface ISpeed
		{
			float GetModifier(Behaviors.Unit from, Behaviors.Unit target);
		}
		public interface IStun
		{
			bool IsStunned(Behaviors.Unit from, Behaviors.Unit target);
		}
		public interface IOrderable
		{
			bool IsOrderable(Behaviors.Unit from, Behaviors.Unit target);
		}
		public interface IPeriodic
		{
			/// <summary>
			/// OnUpdate takes and returns a tag, like the add and remove hooks.
			/// </summary>
			float Period { get; }
			object OnUpdate(object tag, Behaviors.Unit unit, Behaviors.Unit from);
		}
		#endregion

		#region virtual

		public virtual object OnStatusAdded(Behaviors.Unit target, Behaviors.Unit from)
		{
			return null;
		}
		public virtual void OnStatusRemoved(object tag, Behaviors.Unit target, Behaviors.Unit from)
		{
		}
		#endregion
	}
}
