/*
 * Keeps the statuses applied to one unit and rebuilds that unit's combined effects from them on
 * every frame. Adding a status removes any existing entry of the same status (which relays a
 * removal) before asking the status for its tag and appending it. Each Update resets stun,
 * orderability, speed and health modifiers to neutral values, then folds in every status through
 * the interfaces it implements. On a full update it also advances periodic callbacks and
 * durations, and drops expired entries.
 */
using UnityEngine;
using System.Collections.Generic;
using Fury.General;
using Fury.Behaviors;
using Fury.Database;

using RT = Fury.Database.Status;
using Unit = Fury.Behaviors.Unit;

namespace Fury.Controllers
{
	public sealed class StatusController : Controller
	{
		public Unit Parent { get; private set; }
		public ReadOnlyList<StatusInfo> Statuses { get; private set; }
		
		public float ModifierSpeed { get; private set; }
		public int ModifierHealth { get; private set; }
		
		public bool IsStunned { get; private set; }
		public bool IsOrderable { get; private set; }
		
		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="parent"></param>
		internal StatusController(Unit parent)
		{
			Parent = parent;
			this.Statuses = new ReadOnlyList<StatusInfo>();
			
			IsOrderable = true;
			IsStunned = false;
			ModifierHealth = 0;
			ModifierSpeed = 1.0f;
		}
		
		/// <summary>
		/// Re-adding a status restarts its duration, because the old entry is removed and a fresh
		/// StatusInfo is created.
		/// </summary>
		internal void Add(Status status, Unit from)
		{
			//Replace any existing instance of this status
			this.Remove(status);
			
			object tag = status.OnStatusAdded(Parent, from);
			
			//Add to the end of the list
			Statuses.Add(new StatusInfo(status, from, tag));
		}
		
		internal bool Remove(Status status)
		{
			for(int i = 0; i < Statuses.Count; i++)
			{
				if(Statuses[i].Properties == status)
				{
					StatusInfo info = Statuses[i];
					// Only the first matching entry is removed before returning.
					Statuses.RemoveAt(i--);
					
					//Call
					Behaviors.Manager.Instance.RelayStatusRemoved(info.Properties, Parent, info.From, info.Tag);
					return true;
				}
			}
			
			return false;
		}
		
		internal override void Update()
		{	
			Update(true);
		}
		
		/// <summary>
		/// Updates the values from the list without invoking Time.delta operations
		/// </summary>
		/// <param name="full"></param>
		internal void Update(bool full)
		{
			// Starting from neutral values each frame means a status's effect disappears as soon
			// as the status leaves the list.
			this.IsStunned = false;
			this.IsOrderable = true;
			this.ModifierSpeed = 1.0f;
			this.ModifierHealth = 0;
			
			for(int i = 0; i < Statuses.Count; i++)
			{
				StatusInfo info = Statuses[i];
				Status status = Statuses[i].Properties;
				
				if(status is RT.IStun)
				{
					if((status as RT.IStun).IsStunned(info.From, this.Parent))
					{
						this.IsStunned = true;
						this.IsOrderable = false;
						// A stun sets speed to 0 outright, and later ISpeed factors multiply into
						// that 0, so a stunned unit's speed stays 0.
						this.ModifierSpeed = 0;
					}
				}
				
				if(status is RT.IOrderable)
				{
					if(!(status as RT.IOrderable).IsOrderable(info.From, this.Parent))
					{
						this.IsOrderable = false;
					}
				}
				
				if(status is RT.ISpeed)
				{
					// Speed factors multiply: 0.5 and 0.8 give 0.4.
					ModifierSpeed *= (status as RT.ISpeed).GetModifier(info.From, Parent);
				}
				
				if(status is RT.IHealth)
				{
					ModifierHealth += (status as RT.IHealth).GetModifier(info.From,Parent);
				}
				
				if(full)
				{
					//Check state information
					if(status is RT.IPeriodic)
					{
						info.PeriodRemaining -= Time.deltaTime;
						
						if(info.PeriodRemaining < 0)
						{
							// The overshoot carries over. With a period of 1, a remaining 0.1 and
							// a frame of 0.3, the timer goes to −0.2 and then to 0.8. At most one
							// callback fires per frame.
							info.PeriodRemaining += (status as RT.IPeriodic).Period;
							info.Tag = (status as RT.IPeriodic).OnUpdate(info.Tag, this.Parent, info.From);
						}
					}
				
					info.Remaining -= Time.deltaTime;
					
					if(info.Remaining < 0)
					{
						// Decrementing i keeps the next entry from being skipped. The expiring
						// status still counted towards this frame's modifiers.
						Statuses.RemoveAt(i--);
						Behaviors.Manager.Instance.RelayStatusRemoved(info.Properties, this.Parent, info.From, info.Tag);
					}
				}
			}
		}
	
		internal override object GetState()
		{
			Debug.Log(GetType().Name + " does not implement GetState()");
			return null;
		}

		internal override void SetState(object state)
		{
			Debug.Log(GetType().Name + " does not implement SetState()");
		}
	
		public class StatusInfo
		{
			//Values
			public Status Properties { get; private set; }
			public Unit From { get; private set; }
			
			public float Remaining { get; internal set; }
			public object Tag { get; set; }
			
			public float PeriodRemaining { get; internal set; }
			
			/// <summary>
			/// Default constructor
			/// </summary>
			/// <param name="properties"></param>
			/// <param name="from"></param>
			/// <param name="tag"></param>
			internal StatusInfo(Status properties, Unit from, object tag)
			{
				Properties = properties;
				Remaining = properties.Duration;
				From = from;
				
				this.Tag = tag;
				
				if(Properties is Status.IPeriodic)
				{
					// Non-periodic statuses leave PeriodRemaining at 0.
					PeriodRemaining = (Properties as Status.IPeriodic).Period;
				}
			}
		}
	}
}
