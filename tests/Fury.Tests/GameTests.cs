/*
 * Exercises the game layer through the Game base class's helpers: a test usually loads a map,
 * places units with Place(name, type, commander index, x, z), calls RunUntilPlaying, then advances
 * time with Host.Frame or Host.Run and checks unit state, commander lists and the events raised on
 * Manager. StartTests covers how StartGame turns map slots into commanders and adopts the units
 * present once loading ends. OrderTests covers movement, attack, follow, ownership, death and
 * stopping. AbilityTests drives the cast cycle of a recording Spell asset, whose Calls list holds
 * its hook names in the order they ran.
 */
using System.Collections.Generic;
using System.Linq;
using Fury.Behaviors;
using Fury.Controllers;
using UnityEngine;
using Xunit;
using static Fury.CommanderIndices;

namespace Fury.Tests
{
	public class StartTests : Game
	{
		[Fact]
		public void StartGame_gives_each_slot_its_commander_and_starts_with_the_scene_units()
		{
			// Placed before StartGame; the later before == null check uses the engine's overloaded
			// equality, so the test expects the level load to destroy this unit.
			Unit before = Place("Before", Tank, One, 0, 0);
			List<Unit> created = new List<Unit>();
			Manager.OnUnitCreated += created.Add;

			// Four slots on teams 0, 1, 0 and 1: the assertions below expect commanders only at
			// One, Two and Four, so the optional third Both slot gets none while the required
			// fourth gets an AI commander on team 1.
			Manager.StartGame(Map(Slot(CommanderTypes.Player, 0), Slot(CommanderTypes.Computer, 1),
				Slot(CommanderTypes.Both, 0), Slot(CommanderTypes.Both, 1, required: true)));

			Assert.Equal(GameStates.Loading, Manager.GameState);
			Assert.Equal("Field", Application.loadedLevelName);
			Assert.True(before == null);
			Assert.True(Manager != null);
			Assert.All(Manager.Commanders, delegate(Commander c) { Assert.True(c != null); });
			Assert.Equal(new[] { One, Two, Four }, Manager.Commanders.Select(delegate(Commander c) { return c.Index; }));
			Assert.True(Player.IsLocal && !Player.IsAI);
			Assert.True(Computer.IsAI && Manager.Commanders[2].IsAI);
			Assert.Equal(new[] { 0, 1, 1 }, Manager.Commanders.Select(delegate(Commander c) { return c.Team; }));

			// Placed during Loading, these are the units adopted once play starts; index Three has
			// no commander, so Unowned is expected to end up with no controllers.
			Unit mine = Place("Mine", Tank, One, 0, 0);
			Unit theirs = Place("Theirs", Scout, Two, 10, 0);
			Unit unowned = Place("Unowned", Scout, Three, 20, 0);
			RunUntilPlaying();

			Assert.Equal(GameStates.Playing, Manager.GameState);
			Assert.All(Manager.Commanders, delegate(Commander c) { Assert.True(c.IsLoaded); });
			Assert.Same(Player, mine.Owner);
			Assert.Same(mine, Player.Units[mine.Identifier]);
			Assert.Same(Computer, theirs.Owner);
			Assert.Same(theirs, Manager.Find<Unit>(theirs.Identifier));
			Assert.Null(unowned.Controllers);
			// Unit identifiers are expected not to collide with commander identifiers.
			Assert.DoesNotContain(mine.Identifier, Manager.Commanders.Select(delegate(Commander c) { return c.Identifier; }));
			Assert.NotEqual(mine.Identifier, theirs.Identifier);
			Assert.Equal(UnitStates.Idle, mine.State);
			// OnUnitCreated is expected once per adopted unit in placement order, and not for the
			// destroyed Before unit or the ownerless one.
			Assert.Equal(new[] { mine, theirs }, created);
		}
	}

	public class OrderTests : Game
	{
		[Fact]
		public void OrderGroupToPosition_puts_the_nearest_unit_on_the_point_and_packs_the_rest_around_it()
		{
			Load();
			// The group's mean position is (0, 0.75), nearest to A, while B and D are nearer the
			// target (about 12.2 against A's 14.1), so the test expects the unit nearest the
			// group's centre, not nearest the target, to take the point.
			Unit[] units = { Place("A", Tank, One, 0, 0), Place("B", Tank, One, 3, 0), Place("C", Scout, One, -3, 0), Place("D", Scout, One, 0, 3) };
			RunUntilPlaying();

			Assert.True(Player.OrderGroupToPosition(units, new Vector3(10, 0, 10)));
			Host.Run(5);

			Assert.True(Vector3.Distance(units[0].transform.position, new Vector3(10, 0, 10)) < 0.02f);
			foreach(Unit a in units)
			{
				// Every unit must end within 3 of the point and at least about 1 from every other,
				// so the packing neither stacks units nor scatters them.
				Assert.True(Vector3.Distance(a.transform.position, new Vector3(10, 0, 10)) < 3);
				foreach(Unit b in units.Where(delegate(Unit b) { return b != a; }))
				{
					Assert.True(Vector3.Distance(a.transform.position, b.transform.position) >= 0.99f);
				}
			}
		}

		[Fact]
		public void OrderGroupToPosition_refuses_an_empty_group_and_other_commanders_units()
		{
			Load();
			Unit theirs = Place("Theirs", Scout, Two, 5, 0);
			RunUntilPlaying();

			Assert.False(Player.OrderGroupToPosition(null, Vector3.zero));
			Assert.False(Player.OrderGroupToPosition(new Unit[0], Vector3.zero));
			// Theirs belongs to Two, so the Player's order is refused and the unit is expected to
			// stay at x = 5.
			Assert.False(Player.OrderGroupToPosition(new[] { theirs }, Vector3.zero));
			Host.Run(1);
			Assert.Equal(5, theirs.transform.position.x);
		}

		[Fact]
		public void Order_to_a_position_moves_the_unit_there_then_leaves_it_idle()
		{
			Load();
			Unit unit = Place("A", Scout, One, 0, 0);
			// The Animator is added before play starts so the unit can drive it; its State is read
			// after the order.
			Animator animator = unit.gameObject.AddComponent<Animator>();
			RunUntilPlaying();
			List<OrderTypes> orders = new List<OrderTypes>();
			Manager.OnOrderGiven += delegate(Unit u, OrderTypes order) { orders.Add(order); };

			unit.Order(new Vector3(5, 0, 0));
			// The state is read after one frame, not straight after Order.
			Host.Frame();
			Assert.Equal(UnitStates.MovingToPosition, unit.State);
			Assert.Equal(AnimationStates.Move, animator.State);
			// Scout speed works out to 5 per second (the slowed unit in UnitTests covers 2.5 at
			// half speed), so 5 units take about a second and 1.5 leaves margin before the idle
			// check.
			Host.Run(1.5f);

			Assert.Equal(5, unit.transform.position.x, 2);
			Assert.Equal(UnitStates.Idle, unit.State);
			Assert.Equal(AnimationStates.Idle, animator.State);
			// Exactly one ToPosition order event, with none raised on arrival.
			Assert.Equal(new[] { OrderTypes.ToPosition }, orders);
		}

		[Fact]
		public void Order_on_an_enemy_closes_to_range_attacks_in_steps_and_kills_it()
		{
			Load();
			Unit tank = Place("Tank", Tank, One, 0, 0);
			Unit enemy = Place("Enemy", Scout, Two, 12, 0);
			RunUntilPlaying();
			List<float> hitsAt = new List<float>();
			Unit dead = null, killer = null;
			// Each hit records the centre distance between tank and enemy at that moment.
			Manager.OnHealthAmountChanged += delegate(Unit target, Unit changer, Database.ChangeSource source, int amount) { hitsAt.Add(Vector3.Distance(tank.transform.position, enemy.transform.position)); };
			Manager.OnUnitDead += delegate(Unit d, Unit a) { dead = d; killer = a; };
			HashSet<WeaponController.States> states = new HashSet<WeaponController.States>();

			tank.Order(enemy);
			// The 500-frame cap keeps a missed kill from looping forever; the asserts then fail
			// instead.
			for(int i = 0; i < 500 && dead == null; i++)
			{
				Host.Frame();
				states.Add(tank.Controllers.WeaponController.State);
			}

			// A Scout has 20 health and a Tank hit takes 10 (see the behind-the-unit test), so
			// exactly two hits kill it; starting 12 away, both must land after the tank has closed
			// in to centre distance minus 1 under 4.
			Assert.Equal(2, hitsAt.Count);
			Assert.All(hitsAt, delegate(float distance) { Assert.True(distance - 1 < 4); });
			// xUnit's Subset takes the superset first: each of the four weapon states must have
			// been seen in some frame.
			Assert.Subset(states, new HashSet<WeaponController.States> { WeaponController.States.Queued, WeaponController.States.PreDelay, WeaponController.States.PostDelay, WeaponController.States.Cooldown });
			Assert.Same(enemy, dead);
			Assert.Same(tank, killer);
			Assert.True(enemy.IsDestroyed);
			Assert.False(Computer.Units.ContainsKey(enemy.Identifier));
		}

		[Fact]
		public void An_enemy_already_in_range_behind_the_unit_is_faced_then_hit()
		{
			Load();
			Unit tank = Place("Tank", Tank, One, 0, 0);
			// Three units straight behind and already in range, so the tank is expected to turn
			// toward -z without moving and land one 10-point hit within 2 seconds.
			Unit enemy = Place("Enemy", Scout, Two, 0, -3);
			RunUntilPlaying();

			tank.Order(enemy);
			Host.Run(2);

			Assert.Equal(new Vector3(0, 0, 0), tank.transform.position);
			Assert.True(Vector3.Angle(tank.transform.forward, new Vector3(0, 0, -1)) < 1);
			Assert.Equal(10, enemy.Controllers.VitalityController.Health);
		}

		[Fact]
		public void Order_on_a_friend_follows_it_without_attacking()
		{
			Load();
			Unit tank = Place("Tank", Tank, One, 0, 0);
			Unit friend = Place("Friend", Scout, One, 6, 0);
			RunUntilPlaying();

			tank.Order(friend);
			Host.Run(3);

			// A friendly target is followed to within about 1 and kept as MovingToTarget, with no
			// weapon target and the friend's 20 health untouched.
			Assert.True(Vector3.Distance(tank.transform.position, friend.transform.position) <= 1.01f);
			Assert.Equal(UnitStates.MovingToTarget, tank.State);
			Assert.Null(tank.Controllers.WeaponController.Target);
			Assert.Equal(20, friend.Controllers.VitalityController.Health);
		}

		[Fact]
		public void A_rotator_in_the_unit_turns_toward_its_target()
		{
			Load();
			Unit tank = Place("Tank", Tank, One, 0, 0);
			// A child object holding a Rotator; the enemy lies on +x, so the rotator is expected
			// to be more than 60 degrees off that direction after two frames and within 1 degree
			// after a further second.
			GameObject turret = new GameObject("Turret");
			turret.transform.parent = tank.transform;
			Modifiers.Rotator rotator = turret.AddComponent<Modifiers.Rotator>();
			Unit enemy = Place("Enemy", Scout, Two, 3, 0);
			RunUntilPlaying();

			tank.Order(enemy);
			Host.Frame();
			Host.Frame();
			float before = Vector3.Angle(rotator.transform.forward, new Vector3(1, 0, 0));
			Host.Run(1);

			Assert.True(before > 60);
			Assert.True(Vector3.Angle(rotator.transform.forward, new Vector3(1, 0, 0)) < 1);
		}

		[Fact]
		public void ChangeOwner_moves_the_unit_to_the_other_commander()
		{
			Load();
			Unit unit = Place("A", Scout, One, 0, 0);
			RunUntilPlaying();

			// ChangeOwner is applied by the next frame, moving the unit from the Player's Units
			// dictionary to the Computer's.
			unit.ChangeOwner(Two);
			Host.Frame();

			Assert.Same(Computer, unit.Owner);
			Assert.True(Computer.Units.ContainsKey(unit.Identifier));
			Assert.False(Player.Units.ContainsKey(unit.Identifier));
		}

		[Fact]
		public void Kill_raises_the_death_and_removes_the_unit()
		{
			Load();
			Unit unit = Place("A", Scout, One, 0, 0);
			RunUntilPlaying();
			List<Unit> dead = new List<Unit>();
			Manager.OnUnitDead += delegate(Unit d, Unit attacker) { dead.Add(d); };

			// Kill takes effect by the next frame: one death event, destruction, and removal from
			// Manager lookup, the owner's Units and the scene.
			unit.Kill();
			Host.Frame();

			Assert.Equal(new[] { unit }, dead);
			Assert.True(unit.IsDestroyed);
			Assert.Null(Manager.Find<Unit>(unit.Identifier));
			Assert.Empty(Player.Units);
			Assert.Empty(UnityEngine.Object.FindObjectsOfType<Unit>());
		}

		[Fact]
		public void Stop_ends_the_current_order()
		{
			Load();
			Unit unit = Place("A", Scout, One, 0, 0);
			RunUntilPlaying();

			// At 5 per second half a second covers about 2.5, inside the 1 to 4 range; after Stop
			// the x position must not change for a further second.
			unit.Order(new Vector3(10, 0, 0));
			Host.Run(0.5f);
			unit.Stop();
			float stoppedAt = unit.transform.position.x;
			Host.Run(1);

			Assert.InRange(stoppedAt, 1, 4);
			Assert.Equal(stoppedAt, unit.transform.position.x);
			Assert.Equal(UnitStates.Idle, unit.State);
		}
	}

	public class AbilityTests : Game
	{
		/// <summary>
		/// Places a Mage unit asset whose _Abilities field holds the given abilities, owned by One
		/// at the origin.
		/// </summary>
		private Unit Caster(params Database.Ability[] abilities)
		{
			return Place("Caster", Host.Asset<Database.Unit>("Mage", "_Abilities", abilities), One, 0, 0);
		}

		[Fact]
		public void Order_to_cast_goes_in_range_begins_channels_ends_then_cools_down()
		{
			Load();
			// Range 3, cast time 0.5, cooldown 5, target required; with the enemy 10 away the
			// first second goes on closing in, the state already CastingAbility but no hook called
			// yet.
			Spell spell = Host.Asset<Spell>("Bolt", "_CastRange", 3f, "_CastTime", 0.5f, "_CastCooldown", 5f, "_RequiresTarget", true);
			Unit caster = Caster(spell);
			Unit enemy = Place("Enemy", Scout, Two, 10, 0);
			RunUntilPlaying();

			caster.Order(spell, enemy, Vector3.zero);
			Host.Run(1);
			Assert.Empty(spell.Calls);
			Assert.Equal(UnitStates.CastingAbility, caster.State);
			Host.Run(2);

			// After three seconds the caster is in range (centre distance minus 1) and the hooks
			// ran begin, at least one channel, then end, with no interruption.
			Assert.True(Vector3.Distance(caster.transform.position, enemy.transform.position) - 1 <= 3);
			Assert.Equal("begin", spell.Calls.First());
			Assert.Contains("channel", spell.Calls);
			Assert.Equal("end", spell.Calls.Last());
			Assert.DoesNotContain("interrupted", spell.Calls);
			Assert.Equal(UnitStates.Idle, caster.State);

			// A second order inside the 5-second cooldown must call no hook.
			int calls = spell.Calls.Count;
			caster.Order(spell, enemy, Vector3.zero);
			Host.Run(1);
			Assert.Equal(calls, spell.Calls.Count);
		}

		[Fact]
		public void Order_to_cast_is_refused_without_a_required_target_or_when_the_ability_says_no()
		{
			Load();
			Spell needsTarget = Host.Asset<Spell>("Bolt", "_RequiresTarget", true);
			Spell notUsable = Host.Asset<Spell>("Heal");
			notUsable.Usable = false;
			Spell notOnTarget = Host.Asset<Spell>("Blink");
			notOnTarget.UsableOnTarget = false;
			Spell allowed = Host.Asset<Spell>("Shield");
			Unit caster = Caster(needsTarget, notUsable, notOnTarget, allowed);
			RunUntilPlaying();

			// Each of these three is refused before any hook runs: a required target is missing,
			// Usable is false, or UsableOnTarget is false even though no target is given.
			caster.Order(needsTarget, null, Vector3.zero);
			caster.Order(notUsable, null, Vector3.zero);
			caster.Order(notOnTarget, null, Vector3.zero);
			Host.Run(0.5f);
			Assert.Empty(needsTarget.Calls.Concat(notUsable.Calls).Concat(notOnTarget.Calls));

			// Shield keeps the defaults and needs no target, so the same kind of order goes
			// through and begins.
			caster.Order(allowed, null, Vector3.zero);
			Host.Run(0.5f);
			Assert.Equal("begin", allowed.Calls.First());
		}

		[Fact]
		public void A_cast_whose_target_dies_is_dropped_when_queued_and_interrupted_when_casting()
		{
			Load();
			Spell bolt = Host.Asset<Spell>("Bolt", "_CastRange", 3f, "_RequiresTarget", true);
			Spell drain = Host.Asset<Spell>("Drain", "_CastRange", 3f, "_CastTime", 5f, "_RequiresTarget", true);
			Unit caster = Caster(bolt, drain);
			Unit far = Place("Far", Scout, Two, 20, 0);
			Unit near = Place("Near", Scout, Two, 2, 0);
			RunUntilPlaying();

			// Far is 20 away, so Bolt is still waiting to get in range when Far dies; the cast is
			// dropped without any hook and the caster goes idle.
			caster.Order(bolt, far, Vector3.zero);
			Host.Run(0.5f);
			far.Kill();
			Host.Run(0.5f);
			Assert.Empty(bolt.Calls);
			Assert.Equal(UnitStates.Idle, caster.State);

			// Near at 2 is already inside range 3, so Drain's five-second cast is under way when
			// Near dies, and it ends with interrupted instead of end.
			caster.Order(drain, near, Vector3.zero);
			Host.Run(0.5f);
			near.Kill();
			Host.Run(0.5f);
			Assert.Equal("interrupted", drain.Calls.Last());
			Assert.DoesNotContain("end", drain.Calls);
			Assert.Equal(UnitStates.Idle, caster.State);
		}

		[Fact]
		public void Stop_during_a_cast_interrupts_it()
		{
			Load();
			Spell spell = Host.Asset<Spell>("Channel", "_CastTime", 5f);
			Unit caster = Caster(spell);
			RunUntilPlaying();

			caster.Order(spell, null, Vector3.zero);
			Host.Run(1);
			// Stop one second into a five-second cast interrupts it and returns the ability
			// controller to NotInUse.
			caster.Stop();
			Host.Run(1);

			Assert.Equal("interrupted", spell.Calls.Last());
			Assert.DoesNotContain("end", spell.Calls);
			Assert.Equal(AbilityController.States.NotInUse, caster.Controllers.AbilityController.State);
		}
	}
}
