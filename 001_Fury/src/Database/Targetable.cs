/*
 * Serialized data for anything that can be targeted: a prefab, an icon, and a radius and a height
 * that both default to 0.5, each exposed read-only.
 */
using UnityEngine;
using System.Reflection;
using Fury.Database;

namespace Fury.Database
{
	public class Targetable : Definition
	{
		#region Serialized Info
		[ObfuscationAttribute(Feature = "renaming",Exclude = true)]	[SerializeField] private GameObject _Prefab;
		[SerializeField] [ObfuscationAttribute(Feature = "renaming",Exclude = true)] private float _Radius = 0.5f;
		[ObfuscationAttribute(Feature = "renaming",Exclude = true)]	[SerializeField] private Texture2D _Icon;
		[ObfuscationAttribute(Feature = "renaming",Exclude = true)]	[SerializeField] private float _Height = 0.5f;
		#endregion

		#region Public Instance Members
		/// <summary>
		/// The Deposit definition derives from this class, so it carries these fields as well.
		/// </summary>
		public GameObject Prefab { get { return _Prefab; } }
		public Texture2D Icon { get { return _Icon; } }
		public float Radius { get { return _Radius; } }
		public float Height { get { return _Height; } }
		#endregion
	}
}
