/*
 * Manager.Instance is the entry point the behaviours use. Awake sets it, StartGame builds
 * commanders and loads the level, and Startup then registers the scene's units and deposits and
 * switches to Playing. Changes during play go through RPC methods that take identifiers, so
 * callers pass Targetable objects through their implicit int conversion and Manager.Empty for a
 * local call. Each RPC hands its work to QueuedRPC.Queue with server permission instead of acting
 * at once, and Update advances that queue every frame. Inside the queued work, Find turns
 * identifiers back into objects, and the call does nothing when the object acted on is missing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Fury.General;
using Fury.Controllers;
using Fury.Database;

using UnityEngine;

namespace Fury.Behaviors
{
	/// <summary>
	/// Sets up a game on a map, starts it once every commander has loaded, runs the call queue and the
	/// timers each frame, and carries out the operations on units and deposits.
	/// </summary>
	[AddComponentMenu("Fury/Manager")]
	[RequireComponent(typeof(NetworkView))]
	public sealed class Manager : MonoBehaviour
	{
		//Public Members
		//------------------------------
		public static Manager Instance { get; private set; }
		
		/// <summary>
		/// Timestamp 0: a call made on this machine, not received.
		/// </summary>
		public static readonly NetworkMessageInfo Empty = new NetworkMessageInfo();
		
		public GameStates GameState { get; private set; }
		public Database.Map Map { get; private set; }
		/// <summary>
		/// Filled by StartGame in slot order; Find checks it before the targetables, and Startup
		/// matches units to it by Index.
		/// </summary>
		public ReadOnlyList<Commander> Commanders { get; private set; }
		
		public event DUnitEnterTrigger OnUnitEnterTrigger;
		public event DHealthAmountChanged OnHealthAmountChanged;
		public event DEnergyAmountChanged OnEnergyAmountChanged;
		public event DUnitDead OnUnitDead;
		public event DOrderGiven OnOrderGiven;
		public event DStatusAdded OnStatusAdded;
		public event DStatusRemoved OnStatusRemoved;
		public event DTokenStackStateChanged OnTokenStackStateChanged;
		public event Fury.General.Action<Unit> OnUnitCreated;
		
		/// <summary>
		/// The commander or targetable with that identifier when it is a T, else null.
		/// </summary>
		public T Find<T>(int id) where T : class
		{
			// A commander match returns here, so an identifier that belongs to a commander never
			// reaches Targetables, and asking for any other T gives null.
			foreach(Commander cmdr in Commanders)
			{
				if(cmdr.Identifier == id)
				{
					return cmdr as T;
				}
			}
			
			Targetable targetable;
			
			if(Targetables.TryGetValue(id, out targetable))
			{
				// A wrong type gives null, for example Find<Unit> on a deposit's identifier, which
				// the RPC bodies then treat as nothing to act on.
				return targetable as T;
			}
			
			return null;
		}
		
		/// <summary>
		/// One commander per slot that gets one: the first slot open to players is this machine's player,
		/// computer slots and required slots get AI commanders, the others stay open. Then the map's level
		/// loads, keeping the Manager and the commanders, and the game starts once every commander reports
		/// itself loaded.
		/// </summary>
		public void StartGame(Database.Map map)
		{
			Map = map;
			QueuedRPC.Clear();
			
			bool player = false;
			
			foreach(Database.Commander slot in map.Commanders)
			{
				// For slots [Player, Computer], slot 0 is not Computer and no player exists yet,
				// so it is local; slot 1 is Computer and becomes an AI commander. A later slot
				// that is neither Computer nor required is skipped once the player is taken.
				bool local = !player && slot.CommanderType != CommanderTypes.Computer;
				
				if(!local && slot.CommanderType != CommanderTypes.Computer && !slot.IsRequired)
				{
					continue;
				}
				
				player |= local;
				
				Commander cmdr = new GameObject("Commander " + slot.DefaultIndex).AddComponent<Commander>();
				cmdr.Initialize(slot.DefaultIndex, local, !local, slot.DefaultTeam, null);
				Commanders.Add(cmdr);
				// Commanders and the Manager survive the level load; the scene's units are found
				// only afterwards, in Startup.
				DontDestroyOnLoad(cmdr.gameObject);
			}
			
			GameState = GameStates.Loading;
			DontDestroyOnLoad(gameObject);
			Application.LoadLevel(map.Level);
		}
		//------------------------------ END OF PUBLIC
		
		private Dictionary<int, Targetable> Targetables = new Dictionary<int, Targetable>();
		
		/// <summary>
		/// Targetables number on from the last commander index, so no identifier is shared.
		/// </summary>
		private int NextIdentifier = (int)CommanderIndices.ThirtyTwo + 1;
		/// <summary>
		/// One counter serves all entities, so stack identifiers are unique across the game;
		/// FindStack still searches only the given entity's stacks.
		/// </summary>
		private int NextStack;
		
		[Obfuscation(Exclude = true, Feature = "renaming")]
		private void Awake()
		{
			Instance = this;
			Commanders = new ReadOnlyList<Commander>();
			GameState = GameStates.Menu;
			
			// The NetworkView is used only for the RPCs below; with synchronization off no state
			// is streamed.
			networkView.observed = this;
			networkView.stateSynchronization = NetworkStateSynchronization.Off;
		}
		
		[Obfuscation(Exclude = true, Feature = "renaming")]
		private void Update()
		{
			QueuedRPC.Update(Time.deltaTime);
			Timer.Update();
		}
		
		/// <summary>
		/// Every unit in the scene joins the commander at its DefaultOwner index, every deposit is
		/// created, and play begins.
		/// </summary>
		internal void Startup()
		{
			// Units get identifiers first, in the order Unity returns them, then deposits; the
			// first one gets CommanderIndices.ThirtyTwo + 1.
			foreach(Unit unit in UnityEngine.Object.FindObjectsOfType<Unit>())
			{
				Commander owner = Commanders.First(delegate(Commander c)
				{
					return c.Index == unit.DefaultOwner;
				});
				
				// A unit whose DefaultOwner has no commander is left uninitialized and
				// unregistered, so Find never returns it.
				if(owner == null)
				{
					continue;
				}
				
				unit.Initialize(unit._Properties, owner, NextIdentifier++, null);
				owner.Units.Add(unit.Identifier, unit);
				Targetables.Add(unit.Identifier, unit);
			}
			
			foreach(Deposit deposit in UnityEngine.Object.FindObjectsOfType<Deposit>())
			{
				deposit.Initialize(deposit._Properties, NextIdentifier++, null);
				Targetables.Add(deposit.Identifier, deposit);
				deposit.Properties.OnCreated(deposit);
			}
			
			GameState = GameStates.Playing;
		}
		
		//Relays
		//------------------------------
		internal void RelayOrderGiven(Unit unit, OrderTypes orderType)
		{
			if(OnOrderGiven != null)
			{
				OnOrderGiven(unit, orderType);
			}
		}
		
		internal void RelayUnitCreated(Unit unit)
		{
			if(OnUnitCreated != null)
			{
				OnUnitCreated(unit);
			}
		}
		
		internal void RelayOnTriggerEnter(Unit unit, Collider other)
		{
			if(OnUnitEnterTrigger != null)
			{
				OnUnitEnterTrigger(unit, other);
			}
		}
		
		internal void RelayStatusRemoved(Status status, Unit target, Unit from, object tag)
		{
			// The status's own hook runs before the event's subscribers see the removal, and
			// neither goes through the call queue.
			status.OnStatusRemoved(tag, target, from);
			
			if(OnStatusRemoved != null)
			{
				OnStatusRemoved(target, from, status);
			}
		}
		//------------------------------ END OF RELAYS
		
		//RPCS
		//------------------------------
		[RPC]
		[Obfuscation(Exclude = true, Feature = "renaming")]
		internal void SetTag(int id, byte[] tag, NetworkMessageInfo info)
		{
			// Targetable.SetTag calls this with itself converted to its Identifier and
			// Manager.Empty; the delegate sets the tag only if the identifier still resolves to an
			// entity.
			QueuedRPC.Queue(networkView, "SetTag", info, RPCPermissions.Server, delegate()
			{
				IEntity entity = Find<IEntity>(id);
				
				if(entity != null)
				{
					entity.Controllers.TagController.Tag = tag;
				}
			}, id, tag);
		}
		
		[RPC]
		[Obfuscation(Exclude = true, Feature = "renaming")]
		internal void AddStatus(int targetId, int fromId, Status status, NetworkMessageInfo info)
		{
			QueuedRPC.Queue(networkView, "AddStatus", info, RPCPermissions.Server, delegate()
			{
				Unit target = Find<Unit>(targetId);
				// A missing source does not stop the status: it is added with a null from, and
				// only a missing target ends the call.
				Unit from = Find<Unit>(fromId);
				
				if(target == null)
				{
					return;
				}
				
				target.Controllers.StatusController.Add(status, from);
				target.Controllers.StatusController.Update(false);
				
				if(OnStatusAdded != null)
				{
					OnStatusAdded(target, from, status);
				}
			}, targetId, fromId, status);
		}
		
		[RPC]
		[Obfuscation(Exclude = true, Feature = "renaming")]
		internal void RemoveStatus(int targetId, Status status, NetworkMessageInfo info)
		{
			QueuedRPC.Queue(networkView, "RemoveStatus", info, RPCPermissions.Server, delegate()
			{
				Unit target = Find<Unit>(targetId);
				
				// Update runs only when Remove reports that the status was there.
				if(target != null && target.Controllers.StatusController.Remove(status))
				{
					target.Controllers.StatusController.Update(false);
				}
			}, targetId, status);
		}
		
		/// <summary>
		/// The amount is scaled by the target's IHealthChange and the changer's IHealthChangeCaused
		/// statuses; at 0 health the unit is killed.
		/// </summary>
		[RPC]
		[Obfuscation(Exclude = true, Feature = "renaming")]
		internal void ModifyHealth(int targetId, int changerId, int amount, ChangeSource source, NetworkMessageInfo info)
		{
			QueuedRPC.Queue(networkView, "ModifyHealth", info, RPCPermissions.Server, delegate()
			{
				Unit target = Find<Unit>(targetId);
				Unit changer = Find<Unit>(changerId);
				
				if(target == null)
				{
					return;
				}
				
				// Modifiers multiply from 1: amount -10 with a target modifier of 0.5 and a
				// changer modifier of 1.5 gives scale 0.75.
				float scale = 1;
				
				foreach(StatusController.StatusInfo status in target.Controllers.StatusController.Statuses)
				{
					if(status.Properties is Status.IHealthChange)
					{
						scale *= (status.Properties as Status.IHealthChange).GetModifier(target, changer, source, amount);
					}
				}
				
				if(changer != null)
				{
					foreach(StatusController.StatusInfo status in changer.Controllers.StatusController.Statuses)
					{
						if(status.Properties is Status.IHealthChangeCaused)
						{
							scale *= (status.Properties as Status.IHealthChangeCaused).GetModifier(changer, target, source, amount);
						}
					}
				}
				
				// Math.Round rounds halves to even: -10 * 0.75 = -7.5 becomes -8, and -5 * 0.5 =
				// -2.5 becomes -2.
				int change = (int)Math.Round(amount * scale);
				VitalityController vitality = target.Controllers.VitalityController;
				
				vitality.Health += change;
				
				// A change of 0 sets neither LastAttacker nor LastHealer, but the event below
				// still fires with 0.
				if(change < 0)
				{
					vitality.LastAttacker = changer;
				}
				else if(change > 0)
				{
					vitality.LastHealer = changer;
				}
				
				if(OnHealthAmountChanged != null)
				{
					OnHealthAmountChanged(target, changer, source, change);
				}
				
				// The kill is another queued call, not immediate; it receives the target through
				// its implicit int conversion.
				if(vitality.Health == 0)
				{
					KillUnit(target, Empty);
				}
			}, targetId, changerId, amount, source);
		}
		
		[RPC]
		[Obfuscation(Exclude = true, Feature = "renaming")]
		internal void ModifyEnergy(int unitId, Energy energy, int amount, NetworkMessageInfo info)
		{
			QueuedRPC.Queue(networkView, "ModifyEnergy", info, RPCPermissions.Server, delegate()
			{
				Unit unit = Find<Unit>(unitId);
				VitalityController.Generator generator;
				
				if(unit != null && unit.Controllers.VitalityController.Generators.TryGetValue(energy, out generator))
				{
					// Energy changes are not scaled by statuses, and a unit without a generator
					// for that energy ignores the call and raises no event.
					generator.Amount += amount;
					
					if(OnEnergyAmountChanged != null)
					{
						OnEnergyAmountChanged(unit, energy, amount);
					}
				}
			}, unitId, energy, amount);
		}
		
		[RPC]
		[Obfuscation(Exclude = true, Feature = "renaming")]
		internal void ChangeOwner(int unitId, int commanderId, NetworkMessageInfo info)
		{
			QueuedRPC.Queue(networkView, "ChangeOwner", info, RPCPermissions.Server, delegate()
			{
				Unit unit = Find<Unit>(unitId);
				Commander cmdr = Find<Commander>(commanderId);
				
				if(unit != null && cmdr != null)
				{
					// Removing first means a move to the current owner re-adds the same key rather
					// than adding it twice.
					unit.Owner.Units.Remove(unit.Identifier);
					cmdr.Units.Add(unit.Identifier, unit);
					unit.Owner = cmdr;
				}
			}, unitId, commanderId);
		}
		
		[RPC]
		[Obfuscation(Exclude = true, Feature = "renaming")]
		internal void KillUnit(int unitId, NetworkMessageInfo info)
		{
			QueuedRPC.Queue(networkView, "KillUnit", info, RPCPermissions.Server, delegate()
			{
				Unit unit = Find<Unit>(unitId);
				
				if(unit == null)
				{
					return;
				}
				
				// OnUnitDead fires while the unit is still registered and owned, so handlers can
				// still find it; LastAttacker is null when the last negative change had no
				// changer.
				if(OnUnitDead != null)
				{
					OnUnitDead(unit, unit.Controllers.VitalityController.LastAttacker);
				}
				
				unit.Owner.Units.Remove(unitId);
				Targetables.Remove(unitId);
				// IsDestroyed is set now because Unity's Destroy takes effect later, and
				// AbilityController stops casts on targets that report it.
				unit.IsDestroyed = true;
				
				Destroy(unit.gameObject);
			}, unitId);
		}
		
		[RPC]
		[Obfuscation(Exclude = true, Feature = "renaming")]
		internal void RemoveDeposit(int depositId, NetworkMessageInfo info)
		{
			QueuedRPC.Queue(networkView, "RemoveDeposit", info, RPCPermissions.Server, delegate()
			{
				Deposit deposit = Find<Deposit>(depositId);
				
				if(deposit == null)
				{
					return;
				}
				
				// Unlike KillUnit, nothing here destroys the GameObject; the deposit only stops
				// being findable by identifier and reports IsDestroyed.
				Targetables.Remove(depositId);
				deposit.IsDestroyed = true;
				
				deposit.Properties.OnRemoved(deposit);
			}, depositId);
		}
		
		[RPC]
		[Obfuscation(Exclude = true, Feature = "renaming")]
		internal void CreateTokenStack(int entityId, Token token, byte[] state, NetworkMessageInfo info)
		{
			QueuedRPC.Queue(networkView, "CreateTokenStack", info, RPCPermissions.Server, delegate()
			{
				IEntity entity = Find<IEntity>(entityId);
				
				if(entity != null)
				{
					// A null state becomes an empty list in Stack's constructor; the stack is in
					// the entity's list before the token's hook runs.
					Stack stack = new Stack(NextStack++, token, state);
					entity.Controllers.TokenController.Stacks.Add(stack);
					token.OnTokenStackCreated(stack);
				}
			}, entityId, token, state);
		}
		
		[RPC]
		[Obfuscation(Exclude = true, Feature = "renaming")]
		internal void RemoveTokenStack(int entityId, int stackId, NetworkMessageInfo info)
		{
			QueuedRPC.Queue(networkView, "RemoveTokenStack", info, RPCPermissions.Server, delegate()
			{
				TokenController tokens;
				Stack stack = FindStack(entityId, stackId, out tokens);
				
				if(stack != null)
				{
					tokens.Stacks.Remove(stack);
					stack.Token.OnTokenStackRemoved(stack);
				}
			}, entityId, stackId);
		}
		
		[RPC]
		[Obfuscation(Exclude = true, Feature = "renaming")]
		internal void ModifyTokenStackState(int entityId, int stackId, byte index, byte val, NetworkMessageInfo info)
		{
			QueuedRPC.Queue(networkView, "ModifyTokenStackState", info, RPCPermissions.Server, delegate()
			{
				TokenController tokens;
				Stack stack = FindStack(entityId, stackId, out tokens);
				
				if(stack == null)
				{
					return;
				}
				
				// SetStackState returns the byte it replaced, so both the token's hook and the
				// event get the old and new values.
				byte old = tokens.SetStackState(stackId, index, val);
				stack.Token.OnTokenStackStateChanged(stack, index, old, val);
				
				if(OnTokenStackStateChanged != null)
				{
					OnTokenStackStateChanged(stack, index, old, val);
				}
			}, entityId, stackId, index, val);
		}
		//------------------------------ END OF RPC
		
		private Stack FindStack(int entityId, int stackId, out TokenController tokens)
		{
			// Returns null, with tokens null too, when the entity is missing or has no
			// TokenController; callers check only the returned stack.
			IEntity entity = Find<IEntity>(entityId);
			tokens = entity == null ? null : entity.Controllers.TokenController;
			
			return tokens == null ? null : tokens.Stacks.First(delegate(Stack s)
			{
				return s.Identifier == stackId;
			});
		}
	}
}
