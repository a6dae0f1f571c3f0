/*
 * Tracks a unit's health and its energy generators. Maximum health is derived each time it is read
 * from the base value plus the status controller's health modifier, which is why Unit.Initialize
 * adds the status controller first. Generators refill on a per-generator timer.
 */
using UnityEngine;
using System;
using Fury.General;
using Fury.Behaviors;
using Fury.Database;
using Unit = Fury.Behaviors.Unit;

namespace Fury.Controllers
{
	public class VitalityController : Controller
	{
		public class Generator
		{
			int _Amount;
			
			public float Cooldown { get; internal set; }
			public int Amount 
			{ 
				get
				{
					return _Amount;
				}
				
				internal set
				{
					_Amount = value;
					// Clamped to the range 0 to Capacity, so regeneration never overfills.
					_Amount = Math.Max(Math.Min(_Amount, Properties.Capacity), 0);
				}
			}
			public Database.Generator Properties { get; private set; }
			
			//Returns value of Amount from 0 to 1
			public float AmountPercentage
			{
				get
				{
					return (float)_Amount / Properties.Capacity;
				}
			}
			
			//Default constructor
			internal Generator(Database.Generator properties)
			{
				Properties = properties;
				Amount = Properties.Capacity;
			}
		}
		
		private Unit Parent;
		
		public ReadOnlyDictionary<Energy, Generator> Generators { get; private set; }
		
		//HP
		int _Health;
		
		public int Health
		{
			get
			{
				return Mathf.Clamp(_Health, 0, MaxHealth);
			}
			
			set
			{
				this._Health = Mathf.Clamp(value, 0, MaxHealth);
			}
		}
		
		public float HealthPercentage
		{
			get
			{
				return (float)_Health / MaxHealth;
			}
		}
	
		public int MaxHealth
		{
			get
			{
				StatusController status = Parent.Controllers.StatusController;
				
				int val = Parent.Properties.Health;
				
				if(status != null)
				{
					val += status.ModifierHealth;
				}
				
				// The result is never below 1. A base of 100 with a modifier of −150 gives 1.
				return Math.Max(1, val);
			}
		}
		
		public Unit LastAttacker { get; internal set; }
		public Unit LastHealer { get; internal set; }
		
		//Default constructor
		internal VitalityController(Unit unit)
		{
			// Parent must be set before Health, because MaxHealth reads Parent's properties and
			// controllers.
			Parent = unit;
			
			//Full start
			Health = MaxHealth;
			
			//Generators
			Generators = new ReadOnlyDictionary<Energy, Generator>();
			
			foreach(Database.Generator gen in Parent.Properties.Generators)
			{
				// When two generators use the same energy, the first one listed wins.
				if(!Generators.ContainsKey(gen.Energy))
				{
					Generators.Add(gen.Energy, new Generator(gen));
				}
			}
		}
		
		//Check energy
		public bool HasEnergy(Energy energy, int amt)
		{
			Generator gen;
			
			if(Generators.TryGetValue(energy, out gen) && gen.Amount >= amt)
			{
				return true;
			}
			
			return false;
		}
	
		//Update
		internal override void Update()
		{
			//Update generators
			foreach(Generator gen in Generators.Values)
			{
				gen.Cooldown -= Time.deltaTime;
			
				// Cooldown starts at 0, so the first regeneration happens on the first frame. Any
				// overshoot below zero is discarded when the timer is reset to RegenPeriod.
				if(gen.Cooldown < 0)
				{
					gen.Amount += gen.Properties.RegenAmount;
					gen.Cooldown = gen.Properties.RegenPeriod;
				}
			}
		}
	}
}
