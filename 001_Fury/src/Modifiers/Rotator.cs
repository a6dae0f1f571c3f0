using UnityEngine;
using System.Reflection;

namespace Fury.Modifiers
{
	/// <summary>
	/// A turning joint in a unit's children (a turret, say): its weapon aims by turning it.
	/// </summary>
	[AddComponentMenu("Fury/Rotator")]
	public sealed class Rotator : MonoBehaviour
	{
		//Public Members
		//------------------------------
		/// <summary>
		/// Radians per second.
		/// </summary>
		public float Speed
		{
			get
			{
				return _Speed;
			}
		}
		
		//Serialized Backing Fields
		[SerializeField]
		[Obfuscation(Exclude = true, Feature = "renaming")]
		internal float _Speed = Mathf.PI;
		//------------------------------ END OF PUBLIC
	}
}
