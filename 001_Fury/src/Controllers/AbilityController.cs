using UnityEngine;
using System.Collections.Generic;
using Fury.Behaviors;
using Fury.Database;

using Unit = Fury.Behaviors.Unit;
using Targetable = Fury.Behaviors.Targetable;

namespace Fury.Controllers
{
	/// <summary>
	/// Runs one unit's casts: a queued cast begins once the caster is in range, channels for the cast
	/// time, ends, and starts that ability's cooldown.
	/// </summary>
	public sealed class AbilityController : Controller
	{
		public enum States
		{
			NotInUse,
			Queued,
			Casting
		}
		
		public Unit Parent { get; private set; }
		public States State { get; private set; }
		public Ability Ability { get; private set; }
		public Targetable Target { get; private set; }
		public Vector3 Position { get; private set; }
		public float TimeInState { get; private set; }
		
		private object Tag;
		
		/// <summary>
		/// The time from which each ability may be cast again.
		/// </summary>
		private Dictionary<Ability, float> Ready = new Dictionary<Ability, float>();
		
		internal AbilityController(Unit parent)
		{
			Parent = parent;
			State = States.NotInUse;
		}
		
		/// <summary>
		/// Returns false while the ability's cooldown runs; otherwise the cast waits until the caster is
		/// in range.
		/// </summary>
		internal bool QueueCast(Ability ability, Targetable target, Vector3 position)
		{
			float ready;
			
			if(Ready.TryGetValue(ability, out ready) && Time.time < ready)
			{
				return false;
			}
			
			Ability = ability;
			Target = target;
			Position = position;
			State = States.Queued;
			TimeInState = 0;
			return true;
		}
		
		/// <summary>
		/// A cast in progress is interrupted; a queued one is dropped.
		/// </summary>
		internal void Stop()
		{
			if(State == States.Casting)
			{
				Ability.OnInterruptedCast(Tag, Parent, Target, Position);
			}
			
			Rest();
		}
		
		internal override void Update()
		{
			// A cast on a target that is gone ends, as Stop ends it; one aimed at a position goes on.
			if(!ReferenceEquals(Target, null) && Target.IsDestroyed)
			{
				Stop();
			}
			
			switch(State)
			{
			case States.Queued:
				if(IsInRange())
				{
					State = States.Casting;
					TimeInState = 0;
					
					if(!Ability.CastMobile && Parent.Controllers.MovementController != null)
					{
						Parent.Controllers.MovementController.Stop();
					}
					
					Tag = Ability.OnBeginCast(Parent, Target, Position);
				}
				break;
			case States.Casting:
				TimeInState += Time.deltaTime;
				
				if(TimeInState < Ability.CastTime)
				{
					Tag = Ability.OnChannel(Tag, TimeInState, Parent, Target, Position);
				}
				else
				{
					Ready[Ability] = Time.time + Ability.CastCooldown;
					Ability.OnEndCast(Tag, Parent, Target, Position);
					
					Rest();
				}
				break;
			}
		}
		
		private void Rest()
		{
			State = States.NotInUse;
			Ability = null;
			Target = null;
			Tag = null;
		}
		
		/// <summary>
		/// Edge to edge for a target, centre to point for a position.
		/// </summary>
		private bool IsInRange()
		{
			if(Target != null)
			{
				return Vector3.Distance(Parent.transform.position, Target.transform.position) - Parent.Radius - Target.Radius <= Ability.CastRange;
			}
			
			return Vector3.Distance(Parent.transform.position, Position) <= Ability.CastRange;
		}
	}
}
