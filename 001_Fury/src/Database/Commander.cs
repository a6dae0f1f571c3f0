/*
 * Serializable settings for one commander slot: its type, whether it is required, its default team
 * and whether teams are locked, each exposed read-only.
 */
using System;
using System.Reflection;
using UnityEngine;
using Fury.Database;

namespace Fury.Database
{
	[System.Serializable]
	public sealed class Commander
	{
		#region Serialized Info
		/// <summary>
		/// Defaults to CommanderTypes.Both.
		/// </summary>
		[SerializeField] [ObfuscationAttribute(Feature = "renaming",Exclude = true)] private CommanderTypes _CommanderType = CommanderTypes.Both;
		[ObfuscationAttribute(Feature = "renaming",Exclude = true)] [SerializeField] private bool _IsRequired;
		[ObfuscationAttribute(Feature = "renaming",Exclude = true)] [SerializeField] private int _DefaultTeam;
		[SerializeField] [ObfuscationAttribute(Feature = "renaming",Exclude = true)] private bool _LockedTeams;
		#endregion

		#region Public Members
		public CommanderTypes CommanderType { get { return _CommanderType; } }
		public bool IsRequired { get { return _IsRequired; } }
		public int DefaultTeam { get { return _DefaultTeam; } }
		public bool LockedTeams { get { return _LockedTeams; } }
		#endregion

		#region Library Members
		/// <summary>
		/// This is an auto-property rather than a serialized field, so it is set internally and not
		/// stored with the other settings.
		/// </summary>
		public CommanderIndices DefaultIndex { get; internal set; }
		#endregion
	}
}
