/*
 * Implements one player or AI side, holding its team, its units and its tag and token controllers,
 * and turning orders into networked calls. Each order or setter calls its RPC method locally with
 * Manager.Empty. That method checks game-state rules and then passes the state change to
 * QueuedRPC.Queue as a delegate, together with the method's own name, the required permission and
 * the arguments. Loading starts once the level loads and time advances. A commander marks itself
 * loaded, and when the manager's lookup finds no unloaded commander left, Manager.Instance.Startup
 * runs. Group orders work out a formation around the group's centre, then move that formation to
 * the target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Fury.General;
using Fury.Controllers;
using Fury.Database;

using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using Vector2 = UnityEngine.Vector2;

namespace Fury.Behaviors
{
	[AddComponentMenu("Fury/Commander (Internal)")]
	[RequireComponent(typeof(NetworkView))]
	public sealed class Commander : MonoBehaviour, IEntity
	{	
		//Public Members
		//------------------------------
		public int Identifier { get; private set; }
		public ControllerCollection Controllers { get; private set; }
		
		//I sense a little flag abuse, but flags in one method is dope
		public bool IsLocal { get; internal set; }
		
		public bool IsLoaded { get; private set; }
		public bool IsAI { get; private set; }
		
		public CommanderIndices Index { get; private set; }
		public int Team { get; private set; }
		
		public ReadOnlyDictionary<int, Unit> Units { get; private set; }
		
		/// <summary>
		/// Starts at float.MinValue, so Update's "GameTime &gt; 0" test cannot pass until
		/// OnLevelWasLoaded resets it to 0 and a frame of time has been added.
		/// </summary>
		internal double GameTime = float.MinValue;
		
		//Internal "Constructor", sets up mostly accessor members known by managers
		internal void Initialize(CommanderIndices idx, bool local, bool isAI, int team, byte[] tag)
		{
			Units = new ReadOnlyDictionary<int, Unit>();
			
			Index = idx;
			IsLocal = local;
			IsAI = isAI;
			Team = team;
			
			this.Identifier = (int)idx; //Use enumerated index. Integers are for content identifiers.
			this.Controllers = new ControllerCollection(); //Controllers are for module information that may need to be processed, whether it be tokens, units, etc.
			
			// The tag and token controllers are the only ones a commander gets, unlike a unit,
			// which also gets status, ability, vitality, movement and optional weapon controllers.
			Controllers.Add(new TagController(tag));
			Controllers.Add(new TokenController());
		}
		
		[Obfuscation(Exclude = true, Feature = "renaming")]
		private void Awake()
		{
			// Automatic state sync is switched off, so the changes made here travel only through
			// the RPC methods below.
			networkView.observed = this;
			networkView.stateSynchronization = NetworkStateSynchronization.Off;
		}
		
		[Obfuscation(Exclude = true, Feature = "renaming")]
		private void Update()
		{
			GameTime += Time.deltaTime;
		
			if(GameTime > 0)
			{
				if(!IsLoaded)
				{
					// Only the peer that owns this network view reports it as loaded, and it does
					// so once, because IsLoaded becomes true inside SetLoaded.
					if(networkView.viewID.owner == Network.player)
					{
						SetLoaded(Manager.Empty);
					}
				}
			}
		}
		
		[Obfuscation(Exclude = true, Feature = "renaming")]
		private void OnLevelWasLoaded(int level)
		{
			GameTime = 0;
		}
		
		/// <summary>
		/// Returns false for a null group or when no unit passes the filter. Otherwise it places
		/// each kept unit in a formation and orders it, and returns true.
		/// </summary>
		public bool OrderGroupToPosition(IEnumerable<Unit> group, Vector3 position)
		{
			if(group == null)
			{
				return false;
			}
			
			//Copy group for manipulation
			List<Unit> units = new List<Unit>();
			
			Vector2 center = Vector2.zero;
			
			foreach(Unit unit in group)
			{
				// Units owned by another commander, and units with no Properties, are skipped.
				// They do not count towards the centre either.
				if(unit.Owner == this)
				{
					if(!ReferenceEquals(unit.Properties, null))
					{
						units.Add(unit);
						Vector3 pos = unit.gameObject.transform.position;
						center += new Vector2(pos.x, pos.z);
					}
				}
			}
			
			if(units.Count == 0)
			{
				return false;
			}
			
			// The centre is the mean XZ position. For units at (0,0) and (4,2) it is (2,1).
			center /= units.Count;
			
			//Copy to a bounding circle list, we need to sort first
			units.Sort(delegate(Unit a, Unit b)
			{
				if(a == b)
				{
					return 0;
				}
				
				Vector3 apos = a.gameObject.transform.position;
				Vector3 bpos = b.gameObject.transform.position;
				
				float asqr = (new Vector2(apos.x, apos.z) - center).sqrMagnitude;
				float bsqr = (new Vector2(bpos.x, bpos.z) - center).sqrMagnitude;
				
				// Sorts by squared distance to the centre, nearest first. The nearest unit
				// therefore claims the centre spot and the others are packed around it.
				return Math.Sign(asqr - bsqr);	
			});
			
			List<BoundingCircle> circles = new List<BoundingCircle>();
			circles.Add(new BoundingCircle(new Vector2(center.x, center.y), units[0].Properties.Radius, units[0]));
			
			for(int i = 1; i < units.Count; i++)
			{
				Unit unit = units[i];
				
				Vector3 v3 = unit.gameObject.transform.position;
				
				// The sweep starts 1000 units out from the centre along the line from the centre
				// through the unit. Each unit's formation spot therefore stays on its own side of
				// the group.
				Vector2 destination = center + (new Vector2(v3.x, v3.z) - center).normalized * 1000;
				
				//Sweep toward our heading, find where we fit
				Vector2 placement = BoundingCircle.SweepSphere(new Vector2(destination.x, destination.y), new Vector2(center.x, center.y), unit.Properties.Radius, circles);
				
				// Each placed circle joins the list, so units that come later in the sort are
				// fitted around all the earlier ones.
				circles.Add(new BoundingCircle(placement, unit.Properties.Radius, unit));
			}
			
			//Finally, we can begin our orders
			foreach(BoundingCircle circle in circles)
			{
				// Each formation spot is shifted by (target − centre) and takes its height from
				// the target. With centre (2,1) and target (10,y,5) the offset is (8,4), so a spot
				// at (1,3) becomes (9,y,7).
				OrderToPosition(circle.Tag as Unit, new Vector3(circle.Position.x, position.y, circle.Position.y) + new Vector3(position.x - center.x, 0, position.z - center.y), Manager.Empty);
			}
			
			return true;
		}
		
		public bool IsTeam(Commander cmdr)
		{
			return cmdr.Team == Team;
		}
		
		/// <summary>
		/// Appends matches to the caller's list without clearing it. The return value is the list's
		/// total count, which includes anything already in it.
		/// </summary>
		public int FindUnits(Vector3 position, float distance, IList<Unit> units)
		{
			foreach(Unit unit in Units.Values)
			{
				if(!unit.IsDestroyed)
				{	
					// Distance is measured in 3D to the unit's edge. A unit 5 away with radius 1
					// is 4 from the edge, so a search distance of 4.5 includes it. Destroyed units
					// are ignored.
					if((unit.transform.position - position).magnitude - unit.Properties.Radius < distance)
					{
						units.Add(unit);
					}
				}
			}
			
			return units.Count;
		}
		//------------------------------ END OF PUBLIC
		
		private DPredicate<Commander> UnloadedCommander = delegate(Commander comm)
		{
			return comm.IsLoaded == false;
		};
		
		//RPCS
		//------------------------------
		public void SetTag(byte[] tag)
		{
			Manager.Instance.SetTag(this.Identifier, tag, Manager.Empty);
		}
		
		[RPC]
		[Obfuscation(Exclude = true, Feature = "renaming")]
		private void SetLoaded(NetworkMessageInfo info)
		{
			QueuedRPC.Queue(networkView, "SetLoaded", info, RPCPermissions.Owner, delegate()
			{
				if(IsLoaded == false)
				{
					IsLoaded = true;
					
					// Startup runs only on the call that loads the last unloaded commander,
					// because later calls find IsLoaded already true and do nothing.
					if(Manager.Instance.Commanders.First(UnloadedCommander) == null)
					{
						Manager.Instance.Startup();
					}
				}
			});
		}
	
		public void SetIndex(CommanderIndices newIndex)
		{
			_SetIndex((int)newIndex, Manager.Empty);
		}
		
		[RPC]
		[Obfuscation(Exclude = true, Feature = "renaming")]
		private void _SetIndex(int index, NetworkMessageInfo info)
		{
			// The new index is refused if any commander already holds it, including this one.
			if(Manager.Instance.Commanders.First(delegate(Commander c)
			{
				return (int)c.Index == index;
			}) != null)
			{
				return;
			}
			
			QueuedRPC.Queue(networkView, "_SetIndex", info, RPCPermissions.Owner, delegate()
			{
				Index = (CommanderIndices)index;
				// Identifier is kept equal to the numeric index, as it is in Initialize.
				this.Identifier = index;
			}, index);
		}
		
		public void SetTeam(int newTeam)
		{
			_SetTeam(newTeam, Manager.Empty);
		}
		
		[Obfuscation(Exclude = true, Feature = "renaming")]
		[RPC]
		void _SetTeam(int team, NetworkMessageInfo info)
		{
			// Finds the map's commander definition by this commander's current index. When that
			// definition has LockedTeams set, the team cannot change.
			Database.Commander cmdrDef = Manager.Instance.Map.Commanders.First(delegate(Database.Commander c)
			{
				return c.DefaultIndex == Index;
			});
			
			if(cmdrDef.LockedTeams)
			{
				return;
			}
			
			QueuedRPC.Queue(networkView, "_SetTeam", info, RPCPermissions.Owner, delegate()
			{
				this.Team = team;
			}, team);
		}
	
		[RPC]
		[Obfuscation(Exclude = true, Feature = "renaming")]
		internal void BeginAttack(int id, NetworkMessageInfo info)
		{
			if(Manager.Instance.GameState != GameStates.Playing)
			{
				return;
			}
			
			// Looks the unit up only among this commander's own units, and unlike the order RPCs
			// this one is queued with server permission.
			Unit unit = Units[id];
			
			if(unit == null)
			{
				return;
			}
			
			QueuedRPC.Queue(networkView, "BeginAttack", info, RPCPermissions.Server, delegate()
			{
				unit.Controllers.WeaponController.BeginAttack();
			}, id);
		}
		
		[Obfuscation(Exclude = true, Feature = "renaming")]
		[RPC]
		internal void OrderToPosition(int unitId, Vector3 position, NetworkMessageInfo info)
		{
			if(Manager.Instance.GameState != GameStates.Playing)
			{
				return;
			}
			
			QueuedRPC.Queue(networkView, "OrderToPosition", info, RPCPermissions.Owner, delegate()
			{
				Unit unit = Manager.Instance.Find<Unit>(unitId);
			
				if(unit != null)
				{
					unit._Order(position);
				
					Manager.Instance.RelayOrderGiven(unit, OrderTypes.ToPosition);
				}
			}, unitId, position);
		}
		
		[Obfuscation(Exclude = true, Feature = "renaming")]
		[RPC]
		internal void OrderToTarget(int unitId, int targetID, NetworkMessageInfo info)
		{
			if(Manager.Instance.GameState != GameStates.Playing)
			{
				return;
			}
			
			QueuedRPC.Queue(networkView, "OrderToTarget", info, RPCPermissions.Owner, delegate()
			{
				Unit unit = Manager.Instance.Find<Unit>(unitId);
				Targetable targ = Manager.Instance.Find<Targetable>(targetID);
			
				if(unit != null && targ != null)
				{
					unit._Order(targ);
				
					Manager.Instance.RelayOrderGiven(unit, OrderTypes.ToUnit);
				}
			}, unitId, targetID);
		}
		
		[Obfuscation(Exclude = true, Feature = "renaming")]
		[RPC]
		internal void OrderToCast(int abilityId, int casterId, int targetId, Vector3 position, NetworkMessageInfo info)
		{
			if(Manager.Instance.GameState != GameStates.Playing)
			{
				return;
			}
			
			QueuedRPC.Queue(networkView, "OrderToCast", info, RPCPermissions.Owner, delegate()
			{
				Unit caster = Manager.Instance.Find<Unit>(casterId);
				Targetable target = Manager.Instance.Find<Targetable>(targetId);
				
				if(caster == null)
				{
					return;
				}
				
				Ability ability = null;
				
				// There is no break, so if two abilities share a DefinitionID the last one in the
				// list is used.
				for(int i = 0; i < caster.Properties.Abilities.Count; i++)
				{
					if(caster.Properties.Abilities[i].DefinitionID == abilityId)
					{
						ability = caster.Properties.Abilities[i];
					}
				}
				
				if(ability == null)
				{
					return;
				}
				
				// The checks run in this order: caster, ability, target when one is required, the
				// ability's target rule, then its use rule. The order is issued and relayed only
				// when all of them pass.
				if(ability.RequiresTarget)
				{
					if(target == null)
					{
						return;
					}
				}
				
				//Abilities may have use rules inbetween here
				if(!ability.OnCheckUseOnTarget(caster, target, position))
				{	
					return;
				}
			
				if(!ability.OnCheckUse(caster))
				{
					return;
				}
	
				caster._Order(ability, target, position);
				
				Manager.Instance.RelayOrderGiven(caster, OrderTypes.ToCast);
			}, abilityId, casterId, targetId, position);
		}
		//------------------------------ END OF RPC
		
		//Casting operators
		//------------------------------
		public static implicit operator int(Commander cmdr)
		{
			// A null commander converts to int.MinValue and any other commander to its Identifier.
			if(cmdr == null)
			{
				return int.MinValue;
			}
			
			return cmdr.Identifier;
		}
	}
}
