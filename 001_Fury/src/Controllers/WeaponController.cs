/*
 * Runs one unit's weapon through a cycle of Cooldown, Queued, PreDelay and PostDelay, timed by
 * TimeInState, which Update advances every frame. Update turns an optional Rotator toward the
 * target. On the server, it queues an attack through the owner once the target is in range, within
 * 15 degrees and off cooldown. BeginAttack then starts PreDelay, and Update moves on to PostDelay,
 * calling OnAttackComplete, and then back to Cooldown. Stop drops the target and cuts short an
 * attack in progress, while GetState and SetState carry the state, time and parent ID.
 */
using UnityEngine;
using System;
using Fury.Behaviors;
using Fury.Modifiers;

namespace Fury.Controllers
{
	public sealed class WeaponController : Controller
	{
		#region Enumerations
		public enum States : int
		{
			Queued,
			PreDelay,
			PostDelay,
			Cooldown
		}
		#endregion

		#region Serialized Information
		[System.Serializable]
		internal class WeaponControllerState
		{
			internal WeaponController.States State;
			internal float TimeInState;
			internal int ParentID;
			internal int DefinitionID;
		}
		#endregion

		#region Public Members
		public States State { get; private set; }
		public float TimeInState { get; private set; }
		public Unit Parent { get; private set; }
		/// <summary>
		/// A newly built controller starts in Cooldown with zero time, so it must wait one full
		/// cooldown before its first attack.
		/// </summary>
		public bool IsUsable { get { return State == States.Cooldown && TimeInState > Properties.Cooldown; } }
		public bool InUse { get { return State == States.PostDelay || State == States.PreDelay; } }
		public Targetable Target;
		/// <summary>
		/// Compares the squared centre distance with the squared Range, which avoids a square root,
		/// and a null Target counts as out of range. The range test in Update uses edge-to-edge
		/// distance instead.
		/// </summary>
		public bool IsTargetOutOfRange { get { return Target == null || (Target.transform.position-Parent.transform.position).sqrMagnitude > Properties.Range*Properties.Range; } }
		public Database.Weapon Properties { get; private set; }
		#endregion

		#region Private Members
		private Rotator Rotator;
		#endregion

		internal WeaponController(Unit parent)
		{
			State = States.Cooldown;
			Parent = parent;
			Properties = parent.Properties.Weapon;
		}

		internal override void Initialize()
		{
			// Only the first Rotator in the unit's hierarchy is turned. With none, the unit's own
			// forward direction is used for the aiming angle.
			var rotators = Parent.gameObject.GetComponentsInChildren<Rotator>();
			if (rotators != null && rotators.Length > 0)
			{
				if (rotators.Length > 1)
				{
					UnityEngine.Debug.LogWarning("More than two rotating joint found in one unit, only using the first.");
				}
				Rotator = rotators[0];
			}
		}

		internal void Start(Targetable tgt)
		{
			Target = tgt;
		}

		internal void Stop()
		{
			Target = null;
			switch (State)
			{
			case WeaponController.States.PreDelay:
				State = WeaponController.States.Cooldown;
				// An attack cancelled before it lands skips the cooldown: with TimeInState equal
				// to Cooldown, IsUsable turns true as soon as any more time passes.
				TimeInState = Properties.Cooldown;
				break;
			case WeaponController.States.PostDelay:
				State = WeaponController.States.Cooldown;
				// The negative time carries the unfinished post delay into the cooldown. With
				// PostDelay 0.5, TimeInState 0.2 and Cooldown 1, time becomes -0.3 and the weapon
				// is usable again after 1.3 seconds.
				TimeInState = -(Properties.PostDelay - TimeInState);
				break;
			}
		}

		internal override void Update()
		{
			TimeInState += Time.deltaTime;

			var ability = Parent.Controllers.AbilityController;

			if (Target != null && !Target.IsDestroyed)
			{
				// Aiming and queuing pause while an ability is in use.
				if (ability == null || ability.State == Controllers.AbilityController.States.NotInUse)
				{
					var distance = Vector3.Distance(Parent.transform.position, Target.transform.position);
					// Subtracting both radii gives the gap between the two edges, so large units
					// can attack from farther away, centre to centre.
					distance -= Parent.Properties.Radius + Target.Radius;

					var targetPos = Target.transform.position;
					var pos =Parent.transform.position;
					// Flattening both positions gives a horizontal direction, so height
					// differences don't change the aiming angle.
					targetPos.y = 0;
					pos.y = 0;
					var vec = (targetPos - pos).normalized;

					var angle = Vector3.Angle(Parent.transform.forward, vec);
					if (Rotator != null)
					{
						angle = Vector3.Angle(Rotator.transform.forward, vec);
						// The sign of the dot product with the right axis picks the turn
						// direction. The step is the remaining angle in radians, capped at Speed
						// times the frame time, so the rotator never turns past the target.
						var rotAmount = (float)System.Math.Sign(Vector3.Dot(Rotator.transform.right, vec));
						Rotator.transform.RotateAroundLocal(Vector3.up, rotAmount*System.Math.Min(angle*Mathf.PI/180.0f, Rotator.Speed*Time.deltaTime));
						
					}

					// Only the server queues attacks. The switch below never advances Queued, so
					// the controller stays there until BeginAttack is called.
					if (Network.isServer && distance  < Properties.Range && IsUsable && angle < 15)
					{
						State = States.Queued;
						Parent.Owner.BeginAttack(Parent, Manager.Empty);
					}

				}
			}
			else
			{
				// A destroyed target is dropped, and that stops both aiming and queuing.
				Target = null;
			}

			switch (State)
			{
			case States.PreDelay:
				if (TimeInState > Properties.PreDelay)
				{
					State = WeaponController.States.PostDelay;
					TimeInState = 0;
					// The hit resolves at the end of PreDelay, and only if the target is still set
					// and no ability has taken over in the meantime.
					if (Target != null && (ability == null || ability.State == Controllers.AbilityController.States.NotInUse))
					{
						Properties.OnAttackComplete(Parent, Target as Unit);
					}
				}
				break;
			case States.PostDelay:
				if (TimeInState > Properties.PostDelay)
				{
					State = WeaponController.States.Cooldown;
					TimeInState = 0;
				}
				break;
			}
		}

		internal void BeginAttack()
		{
			if (Parent.Animator != null)
			{
				// The animation length covers both delays, so it spans the whole attack.
				Parent.Animator.ChangeState(AnimationStates.Attack, 10, Properties.PreDelay + Properties.PostDelay);
			}
			State = WeaponController.States.PreDelay;
			TimeInState = 0;
			Properties.OnAttackBegin(Parent, Target as Unit);
		}

		internal override object GetState()
		{
			// Both IDs come from implicit int conversions; for Properties, that conversion is the
			// Definition's DefinitionID.
			return new WeaponControllerState
			{
				DefinitionID = Properties, ParentID = Parent,
				State = State, TimeInState = TimeInState
			};
		}

		internal override void SetState(object state)
		{
			var controller = state as WeaponControllerState;

			// The parent is looked up again by its ID.
			Parent = Manager.Instance.Find<Unit>(controller.ParentID);
			State = controller.State;
			TimeInState = controller.TimeInState;
		}
	}
}
