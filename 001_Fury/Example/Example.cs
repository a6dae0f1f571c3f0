// Plays the engine's part for 001_Fury, and no more: it creates the Manager, a map and unit definitions as
// the asset loader would, starts the game, places the level's units, runs frames, and gives orders as a
// game script would. The Manager's events print what happens.
using System;
using Fury;
using Fury.Behaviors;
using UnityEngine;

static class Example
{
	static void Main()
	{
		// Adding the component runs Manager.Awake, which sets Manager.Instance, an empty
		// Commanders list and the Menu state; Unity also adds the NetworkView that Manager
		// requires.
		Manager manager = new GameObject("Manager").AddComponent<Manager>();
		manager.OnOrderGiven += delegate(Unit unit, OrderTypes order) { Console.WriteLine(unit.name + " ordered " + order); };
		manager.OnHealthAmountChanged += delegate(Unit target, Unit changer, Fury.Database.ChangeSource source, int amount)
		{
			Console.WriteLine(target.name + " health " + amount + " from " + changer.name + "'s " + source.name + ": " + target.Controllers.VitalityController.Health);
		};
		manager.OnUnitDead += delegate(Unit dead, Unit attacker) { Console.WriteLine(dead.name + " killed by " + attacker.name); };

		Fury.Database.Weapon cannon = Host.Asset<Fury.Database.Weapon>("Cannon", "_Damage", 10, "_Range", 4f);
		Fury.Database.Unit tank = Host.Asset<Fury.Database.Unit>("Tank", "_Health", 50, "_Weapon", cannon);
		Fury.Database.Unit scout = Host.Asset<Fury.Database.Unit>("Scout", "_Health", 20);
		Fury.Database.Map map = Host.Asset<Fury.Database.Map>("Skirmish", "_Level", "Battlefield", "_Commanders", new Fury.Database.Commander[]
		{
			Slot(CommanderTypes.Player, 0),
			Slot(CommanderTypes.Computer, 1),
		});

		manager.StartGame(map);
		Unit first = Place("Tank 1", tank, CommanderIndices.One, 0, 0);
		Place("Tank 2", tank, CommanderIndices.One, 2, 0);
		Place("Scout", scout, CommanderIndices.One, 0, 2);
		Unit enemy = Place("Enemy scout", scout, CommanderIndices.Two, 25, 10);

		// StartGame leaves the state at Loading, and only Manager.Startup sets Playing, after
		// giving every placed unit an owner and an identifier, so orders wait for this loop.
		while(manager.GameState != GameStates.Playing)
		{
			Host.Frame();
		}

		// StartGame adds commanders in slot order and makes the first non-computer slot the local
		// player, so index 0 holds the Player slot's commander.
		Commander player = manager.Commanders[0];
		player.OrderGroupToPosition(player.Units.Values, new Vector3(10, 0, 10));
		Host.Run(6);
		foreach(Unit unit in player.Units.Values)
		{
			Console.WriteLine(unit.name + " reached " + unit.transform.position);
		}

		// Weapon.OnAttackComplete deals -Damage, so with no scaling statuses each cannon hit
		// changes the scout's health by -10; ModifyHealth kills it when health reads exactly 0.
		first.Order(enemy);
		Host.Run(10);
	}

	/// <summary>
	/// DefaultIndex is not set here: Map.Commanders assigns it from the slot's position each time
	/// it is read.
	/// </summary>
	static Fury.Database.Commander Slot(CommanderTypes type, int team)
	{
		Fury.Database.Commander slot = new Fury.Database.Commander();
		Host.Set(slot, "_CommanderType", type);
		Host.Set(slot, "_DefaultTeam", team);
		return slot;
	}

	static Unit Place(string name, Fury.Database.Unit properties, CommanderIndices owner, float x, float z)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, 0, z);
		return Host.Add<Unit>(go, "DefaultOwner", owner, "_Properties", properties);
	}
}
