using UnityEngine;
using Fury.Behaviors;

namespace Fury.Controllers
{
	/// <summary>
	/// Moves one unit through its navigation agent: to a position, or after a target until within range
	/// edge to edge, where it turns to face it.
	/// </summary>
	public sealed class MovementController : Controller
	{
		/// <summary>
		/// How near a position counts as reached.
		/// </summary>
		private const float Arrival = 0.01f;
		
		public Unit Parent { get; private set; }
		public Targetable TargetUnit { get; private set; }
		public Vector3? TargetPosition { get; private set; }
		public float Range { get; private set; }
		
		private INavMeshAgent Agent;
		
		internal MovementController(Unit parent)
		{
			Parent = parent;
		}
		
		internal override void Initialize()
		{
			Agent = Parent.gameObject.AddComponent<UnityNavMeshAgent>();
			Agent.radius = Parent.Properties.Radius;
		}
		
		internal void Start(Vector3 position, float range)
		{
			TargetUnit = null;
			TargetPosition = position;
			Range = range;
			Agent.SetDestination(position);
		}
		
		internal void Start(Targetable target, float range)
		{
			TargetUnit = target;
			TargetPosition = null;
			Range = range;
		}
		
		internal void Stop()
		{
			TargetUnit = null;
			TargetPosition = null;
			
			if(Agent != null && !Agent.isDestroyed)
			{
				Agent.Stop();
			}
		}
		
		internal override void Update()
		{
			if(Agent == null || Agent.isDestroyed)
			{
				return;
			}
			
			StatusController status = Parent.Controllers.StatusController;
			Agent.speed = Parent.Properties.Speed * (status == null ? 1 : status.ModifierSpeed);
			
			if(TargetUnit != null)
			{
				Vector3 offset = TargetUnit.transform.position - Parent.transform.position;
				
				if(offset.magnitude - Parent.Radius - TargetUnit.Radius > Range)
				{
					Agent.SetDestination(TargetUnit.transform.position);
				}
				else
				{
					Agent.Stop();
					offset.y = 0;
					
					if(offset.sqrMagnitude > 0)
					{
						Parent.transform.forward = offset;
					}
				}
			}
			else if(TargetPosition != null)
			{
				if(Vector3.Distance(TargetPosition.Value, Parent.transform.position) <= Range + Arrival)
				{
					Agent.Stop();
					TargetPosition = null;
				}
			}
			else
			{
				// No target, or a target that is gone.
				Agent.Stop();
			}
		}
	}
}
