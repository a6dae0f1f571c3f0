/*
 * Tests unit statuses, health and energy, commander queries and settings, tags, token stacks,
 * timers, trigger relaying and deposits, with the same Game base helpers the game tests use.
 * Recording assets such as Effect, Charge and Mine collect their hook names in Calls, and Manager
 * events are captured into lists, so each test can compare both the order of hooks and the order
 * of events. Changes made through unit or commander methods are checked only after a Host.Frame,
 * which these tests treat as the point where they take effect.
 */
using System;
using System.Collections.Generic;
using Fury.Behaviors;
using UnityEngine;
using Xunit;
using static Fury.CommanderIndices;

namespace Fury.Tests
{
	public class StatusTests : Game
	{
		[Fact]
		public void AddStatus_and_RemoveStatus_run_the_hooks_and_the_events()
		{
			Load();
			Unit unit = Place("A", Scout, One, 0, 0);
			Unit from = Place("B", Tank, One, 2, 0);
			RunUntilPlaying();
			Effect effect = Host.Asset<Effect>("Aura");
			List<string> events = new List<string>();
			// Both events report target and source by name; the removal is expected to name B as
			// source although RemoveStatus is given none.
			Manager.OnStatusAdded += delegate(Unit target, Unit source, Database.Status status) { events.Add("added " + target.name + " by " + source.name); };
			Manager.OnStatusRemoved += delegate(Unit target, Unit source, Database.Status status) { events.Add("removed " + target.name + " by " + source.name); };

			unit.AddStatus(effect, from);
			Host.Frame();
			Assert.Single(unit.Controllers.StatusController.Statuses);
			unit.RemoveStatus(effect);
			Host.Frame();

			Assert.Empty(unit.Controllers.StatusController.Statuses);
			Assert.Equal(new[] { "added", "removed tag" }, effect.Calls);
			Assert.Equal(new[] { "added A by B", "removed A by B" }, events);
		}

		[Fact]
		public void A_status_expires_after_its_duration_and_adding_it_again_replaces_it()
		{
			Load();
			Unit unit = Place("A", Scout, One, 0, 0);
			RunUntilPlaying();
			Effect effect = Host.Asset<Effect>("Haste", "_Duration", 1f);

			// Duration 1: the status is present at 0.9 seconds and gone by 1.1.
			unit.AddStatus(effect, null);
			Host.Run(0.9f);
			Assert.Single(unit.Controllers.StatusController.Statuses);
			Host.Run(0.2f);
			Assert.Empty(unit.Controllers.StatusController.Statuses);

			// Added again at 0.5 seconds, the status replaces the running one, calling removed tag
			// then added and restarting its duration, so 0.7 seconds after the second add it is
			// still there.
			unit.AddStatus(effect, null);
			Host.Run(0.5f);
			unit.AddStatus(effect, null);
			Host.Run(0.7f);
			Assert.Single(unit.Controllers.StatusController.Statuses);
			Assert.Equal(new[] { "added", "removed tag", "added", "removed tag", "added" }, effect.Calls);
		}

		[Fact]
		public void A_stun_stops_movement_and_refuses_orders()
		{
			Load();
			Unit unit = Place("A", Scout, One, 0, 0);
			RunUntilPlaying();
			Effect stun = Host.Asset<Effect>("Stun", "_Duration", 10f);
			stun.Stuns = true;

			unit.Order(new Vector3(10, 0, 0));
			Host.Run(0.2f);
			// Stun added 0.2 seconds into the move: from then the position stays put, the new
			// order toward -10 is refused and no target position is kept.
			unit.AddStatus(stun, null);
			Host.Frame();
			float stunnedAt = unit.transform.position.x;
			unit.Order(new Vector3(-10, 0, 0));
			Host.Run(1);

			Assert.Equal(stunnedAt, unit.transform.position.x);
			Assert.Null(unit.Controllers.MovementController.TargetPosition);
		}

		[Fact]
		public void Statuses_multiply_speed_add_health_and_tick_each_period()
		{
			Load();
			Unit unit = Place("A", Scout, One, 0, 0);
			RunUntilPlaying();
			Effect slow = Host.Asset<Effect>("Slow", "_Duration", 10f);
			// Speed multiplies, Health adds to the maximum and Every sets a tick period: half
			// speed gives 2.5 units in a second, so the unslowed speed is 5, and 20 maximum health
			// plus 30 gives 50.
			slow.Speed = 0.5f;
			slow.Health = 30;
			slow.Every = 0.25f;

			unit.AddStatus(slow, null);
			Host.Frame();
			unit.Order(new Vector3(10, 0, 0));
			Host.Frame();
			float x = unit.transform.position.x;
			Host.Run(1);

			Assert.Equal(2.5f, unit.transform.position.x - x, 1);
			Assert.Equal(50, unit.Controllers.VitalityController.MaxHealth);
			// About a second at a 0.25 period gives 4 ticks, or 5 depending on where the frame
			// steps fall.
			Assert.InRange(slow.Ticks, 4, 5);
		}
	}

	public class VitalityTests : Game
	{
		[Fact]
		public void ModifyHealth_is_scaled_clamped_and_kills_at_zero()
		{
			Load();
			Unit unit = Place("A", Scout, One, 0, 0);
			Unit enemy = Place("B", Tank, Two, 5, 0);
			RunUntilPlaying();
			List<int> changes = new List<int>();
			Manager.OnHealthAmountChanged += delegate(Unit target, Unit changer, Database.ChangeSource source, int amount) { changes.Add(amount); };
			Unit killer = null;
			Manager.OnUnitDead += delegate(Unit dead, Unit attacker) { killer = attacker; };

			// Health starts at 20: the Cannon hit takes 5, and the call with a null source leaves
			// health and events unchanged, so the result is 15 rather than 10.
			unit.ModifyHealth(-5, enemy, Cannon);
			unit.ModifyHealth(-5, enemy, null);
			Host.Frame();
			Assert.Equal(15, unit.Controllers.VitalityController.Health);
			// Healing clamps at the maximum of 20, yet the event reports the requested 100.
			unit.ModifyHealth(100, null, Cannon);
			Host.Frame();
			Assert.Equal(20, unit.Controllers.VitalityController.Health);

			// Taken scales damage the unit receives and Caused damage its source deals: -4 × 3 ×
			// 0.5 = -6, so 20 leaves 14.
			Effect armour = Host.Asset<Effect>("Armour", "_Duration", 10f);
			armour.Taken = 0.5f;
			Effect rage = Host.Asset<Effect>("Rage", "_Duration", 10f);
			rage.Caused = 3;
			unit.AddStatus(armour, null);
			enemy.AddStatus(rage, null);
			Host.Frame();
			unit.ModifyHealth(-4, enemy, Cannon);
			Host.Frame();
			Assert.Equal(14, unit.Controllers.VitalityController.Health);
			Assert.Same(enemy, unit.Controllers.VitalityController.LastAttacker);

			// -100 scales to -150, which the event reports whole; health reaching zero kills the
			// unit with enemy as the attacker.
			unit.ModifyHealth(-100, enemy, Cannon);
			Host.Frame();
			Assert.Equal(new[] { -5, 100, -6, -150 }, changes);
			Assert.True(unit.IsDestroyed);
			Assert.Same(enemy, killer);
		}

		[Fact]
		public void Generators_regenerate_up_to_capacity_and_ModifyEnergy_changes_the_amount()
		{
			Load();
			Database.Energy mana = Host.Asset<Database.Energy>("Mana");
			// Capacity 10, regaining 2 every half second; the generator is expected to start full.
			Database.Generator well = Host.Asset<Database.Generator>("Well", "_Energy", mana, "_Capacity", 10, "_RegenPeriod", 0.5f, "_RegenAmount", 2);
			Unit unit = Place("A", Host.Asset<Database.Unit>("Mage", "_Generators", new[] { well }), One, 0, 0);
			RunUntilPlaying();
			List<int> changes = new List<int>();
			Manager.OnEnergyAmountChanged += delegate(Unit target, Database.Energy energy, int amount) { changes.Add(amount); };
			Controllers.VitalityController vitality = unit.Controllers.VitalityController;

			Assert.Equal(10, vitality.Generators[mana].Amount);
			// ModifyEnergy -9 leaves 1: enough for a cost of 1, not for 4.
			unit.ModifyEnergy(mana, -9);
			Host.Frame();
			Assert.True(vitality.HasEnergy(mana, 1));
			Assert.False(vitality.HasEnergy(mana, 4));
			// 1.1 seconds at 2 per 0.5 seconds adds about 4, so 5 to 7 depending on frame timing;
			// three more seconds would pass 10, but the amount stops at capacity.
			Host.Run(1.1f);
			Assert.InRange(vitality.Generators[mana].Amount, 5, 7);
			Host.Run(3);

			Assert.Equal(10, vitality.Generators[mana].Amount);
			// An energy the unit has no generator for fails even a cost of 0, and only the
			// ModifyEnergy call raised an energy event, never the regeneration.
			Assert.False(vitality.HasEnergy(Host.Asset<Database.Energy>("Rage"), 0));
			Assert.Equal(new[] { -9 }, changes);
		}
	}

	public class CommanderTests : Game
	{
		[Fact]
		public void FindUnits_adds_the_commanders_units_within_the_distance_of_their_edge()
		{
			Load();
			// With a radius of 5, Near's centre is 5.4 away and Far's 5.6, so the expected cut
			// lies between them, past the radius itself; Theirs, at 1, belongs to Two and is not
			// added.
			Unit near = Place("Near", Scout, One, 5.4f, 0);
			Place("Far", Scout, One, 5.6f, 0);
			Place("Theirs", Scout, Two, 1, 0);
			RunUntilPlaying();
			// The list starts with a null entry: FindUnits appends to it and returns 2, the list's
			// length, with Near at index 1.
			List<Unit> found = new List<Unit> { null };

			Assert.Equal(2, Player.FindUnits(Vector3.zero, 5, found));
			Assert.Same(near, found[1]);
			Assert.True(Player.IsTeam(Player));
			Assert.False(Player.IsTeam(Computer));
		}

		[Fact]
		public void SetIndex_refuses_a_taken_index_and_SetTeam_a_slot_that_locks_teams()
		{
			// Player on team 0, Computer on team 1 with teams locked, and an optional Both slot
			// that leaves index Three free.
			Load(Map(Slot(CommanderTypes.Player, 0), Slot(CommanderTypes.Computer, 1, locked: true), Slot(CommanderTypes.Both, 0)));
			RunUntilPlaying();

			// Two is taken and the Computer's slot locks teams, so both calls change nothing.
			Player.SetIndex(Two);
			Computer.SetTeam(5);
			Host.Frame();
			Assert.Equal(One, Player.Index);
			Assert.Equal(1, Computer.Team);

			// Three is free, so the move succeeds and the identifier follows it to 2; the Player's
			// slot is not locked, so team 3 is kept.
			Player.SetIndex(Three);
			Host.Frame();
			Player.SetTeam(3);
			Host.Frame();
			Assert.Equal(Three, Player.Index);
			Assert.Equal(2, Player.Identifier);
			Assert.Equal(3, Player.Team);
		}

		[Fact]
		public void SetTag_replaces_an_entitys_tag()
		{
			Load();
			Unit unit = Place("A", Scout, One, 0, 0);
			RunUntilPlaying();

			unit.SetTag(new byte[] { 1, 2 });
			Player.SetTag(new byte[] { 3 });
			Host.Frame();

			Assert.Equal(new byte[] { 1, 2 }, unit.Controllers.TagController.Tag);
			Assert.Equal(new byte[] { 3 }, Player.Controllers.TagController.Tag);
		}

		[Fact]
		public void Token_stacks_are_created_changed_and_removed_with_their_hooks()
		{
			Load();
			Unit unit = Place("A", Scout, One, 0, 0);
			RunUntilPlaying();
			Charge charge = Host.Asset<Charge>("Charge");
			List<string> events = new List<string>();
			Manager.OnTokenStackStateChanged += delegate(Stack stack, byte index, byte oldVal, byte newVal) { events.Add(index + ": " + oldVal + " to " + newVal); };

			// A stack created with one initial state byte ends with four, the rest 0; state 3 goes
			// 0 to 7 and state 0 goes 1 to 9, each reported to the hook and to the event with old
			// and new values.
			unit.CreateTokenStack(charge, new byte[] { 1 });
			Host.Frame();
			Stack created = unit.Controllers.TokenController.Stacks[0];
			unit.ModifyTokenStackState(created, 3, 7);
			unit.ModifyTokenStackState(created, 0, 9);
			Host.Frame();
			Assert.Equal(new byte[] { 9, 0, 0, 7 }, created.States);
			unit.RemoveTokenStack(created);
			Host.Frame();

			Assert.Empty(unit.Controllers.TokenController.Stacks);
			Assert.Equal(new[] { "created", "3: 0 to 7", "0: 1 to 9", "removed" }, charge.Calls);
			Assert.Equal(new[] { "3: 0 to 7", "0: 1 to 9" }, events);
		}
	}

	public class SceneTests : Game
	{
		[Fact]
		public void Timers_call_back_after_their_delay_for_their_duration_until_removed_or_cleared()
		{
			List<string> calls = new List<string>();
			Action<string> callback = calls.Add;

			// Delay 0.5, duration 0.1: nothing by 0.4 seconds, then a call per frame until about
			// 0.6, between 4 and 7 depending on frame steps, and none afterwards.
			Timer.Start(0.5f, 0.1f, callback, "tick");
			Host.Run(0.4f);
			Assert.Empty(calls);
			Host.Run(0.3f);
			int ticks = calls.Count;
			Assert.InRange(ticks, 4, 7);
			Host.Run(0.5f);
			Assert.Equal(ticks, calls.Count);

			// Remove reports whether the timer was still registered, true once and then false;
			// Clear drops the remaining timer, so only tick calls are left.
			Timer removed = Timer.Start(0, 10, callback, "removed");
			Assert.True(Timer.Remove(removed));
			Assert.False(Timer.Remove(removed));
			Timer.Start(0, 10, callback, "cleared");
			Timer.Clear();
			Host.Run(0.5f);
			Assert.All(calls, delegate(string call) { Assert.Equal("tick", call); });

			calls.Clear();
			Timer self = null;
			// A timer that removes itself inside its callback must not make the next timer miss
			// that frame: self runs once, next on both frames.
			self = Timer.Start(0, 10, new Action<string>(delegate(string call) { calls.Add(call); Timer.Remove(self); }), "self");
			Timer.Start(0, 10, callback, "next");
			Host.Frame();
			Host.Frame();
			Assert.Equal(new[] { "self", "next", "next" }, calls);
		}

		[Fact]
		public void OnTriggerEnter_is_relayed_only_for_units_that_register_for_triggers()
		{
			Load();
			// Only a unit whose asset sets _RegisterForTriggers relays OnTriggerEnter to
			// OnUnitEnterTrigger.
			Unit sentry = Place("Sentry", Host.Asset<Database.Unit>("Sentry", "_RegisterForTriggers", true), One, 0, 0);
			Unit scout = Place("Scout", Scout, One, 3, 0);
			RunUntilPlaying();
			List<Unit> entered = new List<Unit>();
			Manager.OnUnitEnterTrigger += delegate(Unit unit, Collider other) { entered.Add(unit); };
			Collider wall = new GameObject("Wall").AddComponent<CapsuleCollider>();

			Host.Send(sentry.gameObject, "OnTriggerEnter", wall);
			Host.Send(scout.gameObject, "OnTriggerEnter", wall);

			Assert.Equal(new[] { sentry }, entered);
		}

		[Fact]
		public void A_deposit_is_created_at_the_start_and_removed_when_killed()
		{
			Load();
			Mine gold = Host.Asset<Mine>("Gold");
			// A Deposit with the Gold Mine asset; its created hook runs when play starts, and it
			// counts as team or neutral for both commanders.
			Deposit deposit = Host.Add<Deposit>(new GameObject("Gold mine"), "_Properties", gold);
			RunUntilPlaying();

			Assert.Equal(new[] { "created" }, gold.Calls);
			Assert.Same(deposit, Manager.Find<Deposit>(deposit.Identifier));
			Assert.True(deposit.IsTeamOrNeutral(Player) && deposit.IsTeamOrNeutral(Computer));
			// Kill removes it by the next frame: the removed hook runs, it is destroyed, and no
			// lookup or scene entry is left.
			deposit.Kill();
			Host.Frame();

			Assert.Equal(new[] { "created", "removed" }, gold.Calls);
			Assert.True(deposit.IsDestroyed);
			Assert.Null(Manager.Find<Deposit>(deposit.Identifier));
			Assert.Empty(UnityEngine.Object.FindObjectsOfType<Deposit>());
		}
	}
}
