/*
 * Builds the shared fixture for game tests. The Game constructor resets the engine host and
 * timers, then creates a Manager and registers weapon and unit definitions through Host.Asset,
 * which takes pairs of names and values. Its helpers build commander slots and a map, start a
 * game, place units and step frames until the game is playing. The file also defines subclasses of
 * the status, ability, token and deposit definitions. Their hooks return values a test can set,
 * and they append to a Calls list so tests can check which hooks ran and in what order.
 */
using System.Collections.Generic;
using Fury.Behaviors;
using UnityEngine;
using Xunit;

// The engine's scene, time and input are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fury.Tests
{
	/// <summary>
	/// A fresh scene with a Manager, a tank (with a cannon) and a scout definition. Tests start a game with
	/// StartGame (Load), place the level's units, and step frames as the engine would.
	/// </summary>
	public abstract class Game
	{
		protected readonly Manager Manager;
		protected readonly Database.Weapon Cannon;
		protected readonly Database.Unit Tank;
		protected readonly Database.Unit Scout;

		/// <summary>
		/// Indexes 0 and 1 follow the order of the slots in Load's default map: the player slot
		/// first, then the computer slot.
		/// </summary>
		protected Commander Player { get { return Manager.Commanders[0]; } }
		protected Commander Computer { get { return Manager.Commanders[1]; } }

		protected Game()
		{
			// Reset and Clear run before anything is created, so static state from an earlier test
			// does not reach the new Manager or assets.
			Host.Reset();
			Timer.Clear();
			Manager = new GameObject("Manager").AddComponent<Manager>();
			// Cannon is built first because Tank's _Weapon refers to it. Scout is given no weapon.
			Cannon = Host.Asset<Database.Weapon>("Cannon", "_Damage", 10, "_Range", 4f, "_Cooldown", 1f, "_PreDelay", 0.2f, "_PostDelay", 0.2f);
			Tank = Host.Asset<Database.Unit>("Tank", "_Health", 50, "_Speed", 5f, "_Weapon", Cannon);
			Scout = Host.Asset<Database.Unit>("Scout", "_Health", 20, "_Speed", 5f);
		}

		/// <summary>
		/// Required and locked default to false, so Slot(type, team) gives an optional slot whose
		/// team can change.
		/// </summary>
		protected static Database.Commander Slot(CommanderTypes type, int team, bool required = false, bool locked = false)
		{
			Database.Commander slot = new Database.Commander();
			Host.Set(slot, "_CommanderType", type);
			Host.Set(slot, "_DefaultTeam", team);
			Host.Set(slot, "_IsRequired", required);
			Host.Set(slot, "_LockedTeams", locked);
			return slot;
		}

		protected static Database.Map Map(params Database.Commander[] slots)
		{
			return Host.Asset<Database.Map>("Skirmish", "_Level", "Field", "_Commanders", slots);
		}

		/// <summary>
		/// The y coordinate is always 0, so units stand on the ground plane at (x, 0, z), owned by
		/// owner and defined by properties.
		/// </summary>
		protected static Unit Place(string name, Database.Unit properties, CommanderIndices owner, float x, float z)
		{
			GameObject go = new GameObject(name);
			go.transform.position = new Vector3(x, 0, z);
			return Host.Add<Unit>(go, "DefaultOwner", owner, "_Properties", properties);
		}

		/// <summary>
		/// StartGame on a player slot on team 0 and a computer slot on team 1 unless a map is given. The level's
		/// units are placed after it, as the loaded level would hold them.
		/// </summary>
		protected void Load(Database.Map map = null)
		{
			Manager.StartGame(map ?? Map(Slot(CommanderTypes.Player, 0), Slot(CommanderTypes.Computer, 1)));
		}

		protected void RunUntilPlaying()
		{
			// Stops at Playing or after 10 frames, whichever comes first. Nothing is thrown at the
			// limit, so a test must check GameState itself.
			for(int i = 0; i < 10 && Manager.GameState != GameStates.Playing; i++)
			{
				Host.Frame();
			}
		}
	}

	/// <summary>
	/// A status with every kind of modifier, neutral unless set, that records its hooks.
	/// </summary>
	public sealed class Effect : Database.Status, Database.Status.IStun, Database.Status.ISpeed, Database.Status.IHealth,
		Database.Status.IHealthChange, Database.Status.IHealthChangeCaused, Database.Status.IPeriodic
	{
		public bool Stuns;
		/// <summary>
		/// Multipliers start at 1, the health bonus at 0 and Stuns at false, so an unchanged Effect
		/// alters nothing.
		/// </summary>
		public float Speed = 1, Taken = 1, Caused = 1, Every = 1;
		public int Health, Ticks;
		public readonly List<string> Calls = new List<string>();

		bool IStun.IsStunned(Unit from, Unit target) { return Stuns; }
		float ISpeed.GetModifier(Unit from, Unit target) { return Speed; }
		int IHealth.GetModifier(Unit from, Unit target) { return Health; }
		float IHealthChange.GetModifier(Unit target, Unit changer, Database.ChangeSource source, int baseAmount) { return Taken; }
		float IHealthChangeCaused.GetModifier(Unit changer, Unit target, Database.ChangeSource source, int baseAmount) { return Caused; }
		float IPeriodic.Period { get { return Every; } }
		/// <summary>
		/// Counts each call and hands back the tag it receives unchanged.
		/// </summary>
		object IPeriodic.OnUpdate(object tag, Unit unit, Unit from) { Ticks++; return tag; }

		public override object OnStatusAdded(Unit target, Unit from)
		{
			Calls.Add("added");
			// The tag returned here appears in the removal record as "removed tag".
			return "tag";
		}

		public override void OnStatusRemoved(object tag, Unit target, Unit from)
		{
			Calls.Add("removed " + tag);
		}
	}

	public sealed class Spell : Database.Ability
	{
		/// <summary>
		/// These flags are the results of the two check hooks. Setting one to false makes its check
		/// fail.
		/// </summary>
		public bool Usable = true, UsableOnTarget = true;
		public readonly List<string> Calls = new List<string>();

		public override bool OnCheckUse(Unit caster) { return Usable; }
		public override bool OnCheckUseOnTarget(Unit caster, Targetable target, Vector3 position) { return UsableOnTarget; }
		/// <summary>
		/// Returns null, so the tag passed to OnChannel, OnInterruptedCast and OnEndCast starts as
		/// null.
		/// </summary>
		public override object OnBeginCast(Unit caster, Targetable target, Vector3 position) { Calls.Add("begin"); return null; }
		public override object OnChannel(object tag, float time, Unit caster, Targetable target, Vector3 position) { Calls.Add("channel"); return tag; }
		public override void OnInterruptedCast(object tag, Unit caster, Targetable target, Vector3 position) { Calls.Add("interrupted"); }
		public override void OnEndCast(object tag, Unit caster, Targetable target, Vector3 position) { Calls.Add("end"); }
	}

	public sealed class Charge : Database.Token
	{
		public readonly List<string> Calls = new List<string>();

		public override void OnTokenStackCreated(Stack stack) { Calls.Add("created"); }
		public override void OnTokenStackRemoved(Stack stack) { Calls.Add("removed"); }
		/// <summary>
		/// For example, index 2 going from 0 to 3 is recorded as "2: 0 to 3".
		/// </summary>
		public override void OnTokenStackStateChanged(Stack stack, byte index, short oldVal, short newVal) { Calls.Add(index + ": " + oldVal + " to " + newVal); }
	}

	public sealed class Mine : Database.Deposit
	{
		public readonly List<string> Calls = new List<string>();

		public override void OnCreated(Deposit deposit) { Calls.Add("created"); }

		public override void OnRemoved(Deposit deposit)
		{
			Calls.Add("removed");
			// Records the removal, then keeps the base definition's own removal handling.
			base.OnRemoved(deposit);
		}
	}
}
