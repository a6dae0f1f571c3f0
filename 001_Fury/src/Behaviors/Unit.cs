using UnityEngine;
using System;
using System.Reflection;
using System.Linq;
using Fury.General;
using Fury.Controllers;
using Fury.Database;

namespace Fury.Behaviors
{
	[AddComponentMenu("Fury/Unit")]
	[ExecuteInEditMode]
	public sealed class Unit : Targetable, IUnit 
	{
		//Public Members
		//------------------------------
		public Commander Owner
		{
			get
			{
				return _Owner;
			}
			internal set
			{
				_Owner = value;
			}
		}
		
		[NonSerialized]
		private Commander _Owner;
		
		public Animator Animator
		{
			get
			{
				return _Animator;
			}
			private set
			{
				_Animator = value;
				
				if(_Animator != null)
				{
					_Animator.Parent = this;
				}
			}
		}
		
		[NonSerialized]
		private Animator _Animator;
		
		public Database.Unit Properties
		{
			get
			{
				return _Properties;
			}
		}
		
		public override float Radius 
		{ 
			get
			{
				return Properties.Radius;
			}
		}
	
		//Serialized Backing Fields
		[SerializeField]
		[Obfuscation(Exclude = true, Feature = "renaming")]
		internal CommanderIndices DefaultOwner;
		[SerializeField]
		[Obfuscation(Exclude = true, Feature = "renaming")]
		internal Database.Unit _Properties;
	
		//------------------------------ END OF PUBLIC
		
		internal void Initialize(Database.Unit entity, Commander commander, int id, byte[] tag)
		{
			Owner = commander;
			Identifier = id;
			
			_Properties = entity;
			
			Controllers = new ControllerCollection();
			
			Controllers.Add(new TagController(tag));
			Controllers.Add(new TokenController());
			
			Controllers.Add(new StatusController(this));
			Controllers.Add(new AbilityController(this));
			Controllers.Add(new VitalityController(this));
			Controllers.Add(new MovementController(this));
			
			if(Properties.Weapon != null)
			{
				Controllers.Add(new WeaponController(this));
			}
			
			this.State = UnitStates.Initializing;
		}
		
		[Obfuscation(Exclude = true, Feature = "renaming")]
		private void Start()
		{
			CheckUnique();
		}
	
		[Obfuscation(Exclude = true, Feature = "renaming")]
		private void Update() 
		{
			//Only run if we are pushing into the grid proper
			if(State == UnitStates.UnloadedOrEditor)
			{
				//Radius and weapon range may change through animation curving
				if(Properties != null)
				{
					CheckCollider(Properties.Radius, Properties.Height);
				}
				
				CheckClamp();
				return;
			}
			//If we aren't initialized, then we want to do our first time setup
			else if(State == UnitStates.Initializing)
			{
				//Do our one time setup
				Animator = GetComponent<Animator>();
				
				//Setup our bounding box
				CheckCollider(Properties.Radius, Properties.Height);

				//Run our intializers
				foreach(Controller controller in Controllers)
				{
					controller.Initialize();
				}
				
				//We are now usable
				State = UnitStates.Idle;
				
				//Remember: Units are "Moving" when they are NOT idle, but in a valid state for openation, whether that be casting an ability, or slowly getting into position to attack a moving target.
				
				//Create units
				Behaviors.Manager.Instance.RelayUnitCreated(this);
			}
		
#if UNITY_EDITOR
		if(Properties == null)
		{
			return;
		}
#endif 
	
			foreach(Controller module in Controllers)
			{
				module.Update();
			}
			
			MovementController move = Controllers.MovementController;
			WeaponController weapon = Controllers.WeaponController;
			AbilityController ability = Controllers.AbilityController;
			StatusController status = Controllers.StatusController;
			
			//Set our state, order matters
			
			//Status always overrides, do it first
			if(status != null)
			{
				if(status.IsStunned)
				{
					_Order();
				}
			}
			
			this.State = UnitStates.Idle;
			
			if(move != null)
			{
				//If we are moving to a target, and that target is alive, lets note that
				if(move.TargetUnit != null && !move.TargetUnit.IsDestroyed)
				{
					this.State = UnitStates.MovingToTarget;
				}
				//Otherwise if we are physically moving
				else if(move.TargetPosition != null)
				{
					this.State = UnitStates.MovingToPosition;
				}
			}
			
			//If we're attacking (typically after moving to a target)
			if(weapon != null)
			{
				if(weapon.Target != null)
				{
					this.State = UnitStates.AttackingUnit;
				}
			}
			
			//Finally, always overwrite with ability (typically after moving or attacking)
			if(ability != null)
			{
				//Any ability state other than idle counts as casting
				if(ability.State != AbilityController.States.NotInUse)
				{
					this.State = UnitStates.CastingAbility;
				}
			}
			
			//And finally, we correct our animation. Animations are derived after the base state.
#if UNITY_EDITOR
		if(!Application.isPlaying)
		{
			return;
		}
#endif
			if(move != null)
			{
				if(Animator != null)
				{
					Animator.ChangeState(State == UnitStates.Idle ? AnimationStates.Idle : AnimationStates.Move, 1, 0);
				}
			}
		}
		
		[Obfuscation(Exclude = true, Feature = "renaming")]
		private void OnTriggerEnter(Collider other)
		{
			if(Properties.RegisterForTriggers)
			{
				//Note: This bubbles to root, I don't know of a way to stop this
				Manager.Instance.RelayOnTriggerEnter(this, other);
			}
		}
		
		//IUnit
		//------------------------------
		public void AddStatus(Fury.Database.Status status, Unit from)
		{
			Manager.Instance.AddStatus(this, from, status, Manager.Empty);
		}
		
		public void RemoveStatus(Fury.Database.Status status)
		{
			Manager.Instance.RemoveStatus(this, status, Manager.Empty);
		}
		
		public void ModifyHealth(int amount, Unit from, ChangeSource source)
		{
			//Null tool is bad juju
			if(source == null)
			{
				return;
			}
			
			Manager.Instance.ModifyHealth(this, from == null ? int.MinValue : from.Identifier, amount, source, Manager.Empty);
		}
		
		public void ModifyEnergy(Energy energy, int amount)
		{
			if(energy == null)
			{
				return;
			}
			
			if(amount == 0)
			{
				return;
			}
			
			Manager.Instance.ModifyEnergy(this, energy, amount, Manager.Empty);
		}
		
		public void ChangeOwner(CommanderIndices index)
		{
			//for large games, building a dictionary inside of the manager may be useful
			//but really you should only be doing this a few times per game at most
			
			foreach(Commander cmdr in Manager.Instance.Commanders)
			{
				if(cmdr.Index == index)
				{
					Manager.Instance.ChangeOwner(this, cmdr, Manager.Empty);
				}
			}
		}
		
		public void Order(UnityEngine.Vector3 position)
		{
			Owner.OrderToPosition(this, position, Manager.Empty);
		}
		
		public void Order(Targetable target)
		{
			if(target == null)
			{
				return;
			}
			
			Owner.OrderToTarget(this, target.Identifier, Manager.Empty);
		}
		
		public void Order(Ability ability, Targetable target, UnityEngine.Vector3 pos)
		{
			if(ability == null)
			{
				return;
			}
			
			Owner.OrderToCast(ability, this, target == null ? int.MinValue : target.Identifier, pos, Manager.Empty);
		}
		
		public void Stop()
		{
			_Order();
		}
		
		public override void Kill()
		{
			Manager.Instance.KillUnit(this, Manager.Empty);
		}
		
		public override bool IsTeamOrNeutral(Commander other)
		{
			return this.Owner.Team == other.Team;
		}
		//------------------------------ END OF IUNIT
		
		
		//Command Helpers
		//------------------------------
		internal void _Order()
		{
			AbilityController ability = Controllers.AbilityController;
			WeaponController weapon = Controllers.WeaponController;
			MovementController move = Controllers.MovementController;
			
			if(ability != null)
			{
				ability.Stop();
			}
			
			if(weapon != null)
			{
				weapon.Stop();
			}
			
			if(move != null)
			{
				move.Stop();
			}
			
			if(Animator != null)
			{
				Animator.ChangeState(AnimationStates.Idle, 11, 0.01f);
			}
		}
		
		internal void _Order(UnityEngine.Vector3 position)
		{
			StatusController status = Controllers.StatusController;
		
			if(IsDestroyed || (status != null && !status.IsOrderable))
			{
				return;
			}
			
			MovementController move = Controllers.MovementController;
		
			_Order();
			
			if(move != null)
			{
				move.Start(position, 0);
				
				if(Animator != null)
				{
					Animator.ChangeState(AnimationStates.Move, 11, 0.01f);
				}
			}
		}
		
		internal void _Order(Targetable focusUnit)
		{
			StatusController status = Controllers.StatusController;
		
			if(IsDestroyed || (status != null && !status.IsOrderable))
			{
				return;
			}
			
			MovementController mover = Controllers.MovementController;
			WeaponController weapon = Controllers.WeaponController;
			
			_Order();
			
			bool attack = focusUnit.IsTeamOrNeutral(this.Owner);
			
			//Move first, then fight
			if(mover != null)
			{
				if(attack || weapon == null)
				{
					mover.Start(focusUnit, 0);
				}
				else
				{
					mover.Start(focusUnit, weapon.Properties.Range * 0.9f);
				
					if(Animator != null)
					{
						Animator.ChangeState(AnimationStates.Move, 11, 0.01f);
					}
				}
			}
			
			//Only attack if not on our team
			if(weapon != null && !attack)
			{
				weapon.Start(focusUnit);
			}
		}
		
		internal void _Order(Ability ability, Targetable target, UnityEngine.Vector3 position)
		{
			StatusController status = Controllers.StatusController;
			
			if(status != null)
			{
				if(!status.IsOrderable)
				{
					return;
				}
			}
		
			_Order();
			
			AbilityController abController = Controllers.AbilityController;
			MovementController move = Controllers.MovementController;
			
			if(abController != null)
			{
				if(abController.QueueCast(ability, target, position))
				{
					if(move != null)
					{
						if(target == null)
						{
							move.Start(position, ability.CastRange * 0.9f);
						}
						else
						{
							move.Start(target, ability.CastRange * 0.9f);
						}
					}
				}
			}
		}
	}
}
