/*
 * Serialized settings for an energy generator: which Energy it holds, its capacity, and a
 * regeneration period and amount, each exposed read-only.
 */
using Fury.Database;
using UnityEngine;
using System.Reflection;

namespace Fury.Database
{
	public class Generator : Definition
	{
		#region Serialized Info
		/// <summary>
		/// The defaults are a capacity of 100, a period of 1 and an amount of 1.
		/// </summary>
		[SerializeField] [ObfuscationAttribute(Feature = "renaming",Exclude = true)] private int _Capacity = 100;
		[SerializeField] [ObfuscationAttribute(Feature = "renaming",Exclude = true)] private float _RegenPeriod = 1;
		[SerializeField] [ObfuscationAttribute(Feature = "renaming",Exclude = true)] private int _RegenAmount = 1;
		[ObfuscationAttribute(Feature = "renaming",Exclude = true)]	[SerializeField] private Energy _Energy;
		#endregion

		#region Public Members
		public Energy Energy { get { return _Energy; } }
		public int Capacity { get { return _Capacity; } }
		public float RegenPeriod { get { return _RegenPeriod; } }
		public int RegenAmount { get { return _RegenAmount; } }
		#endregion
	}
}
