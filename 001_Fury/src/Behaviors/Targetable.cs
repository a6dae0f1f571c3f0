using UnityEngine;
using System;
using Fury.Controllers;
using Fury.Database;

namespace Fury.Behaviors
{
	/// <summary>
	/// Base of everything in the scene that can be targeted: units and deposits.
	/// </summary>
	public abstract class Targetable : MonoBehaviour, IEntity
	{
		//Public Members
		//------------------------------
		public int Identifier { get; internal set; }
		public ControllerCollection Controllers { get; internal set; }
		public UnitStates State { get; internal set; }
		
		/// <summary>
		/// True once killed, or once its GameObject is destroyed.
		/// </summary>
		public bool IsDestroyed
		{
			get
			{
				return _IsDestroyed || this == null;
			}
			internal set
			{
				_IsDestroyed = value;
			}
		}
		
		[NonSerialized]
		private bool _IsDestroyed;
		
		public virtual float Radius
		{
			get
			{
				return 0;
			}
		}
		
		public abstract void Kill();
		
		public abstract bool IsTeamOrNeutral(Commander other);
		
		public void SetTag(byte[] tag)
		{
			Manager.Instance.SetTag(this, tag, Manager.Empty);
		}
		
		public void CreateTokenStack(Token token, byte[] state)
		{
			Manager.Instance.CreateTokenStack(this, token, state, Manager.Empty);
		}
		
		public void RemoveTokenStack(Stack stack)
		{
			Manager.Instance.RemoveTokenStack(this, stack.Identifier, Manager.Empty);
		}
		
		public void ModifyTokenStackState(Stack stack, byte index, byte val)
		{
			Manager.Instance.ModifyTokenStackState(this, stack.Identifier, index, val, Manager.Empty);
		}
		//------------------------------ END OF PUBLIC
		
		/// <summary>
		/// Warns when another targetable shares this GameObject: only one can answer for it.
		/// </summary>
		internal void CheckUnique()
		{
			if(gameObject.GetComponents<Targetable>().Length > 1)
			{
				Debug.LogWarning(name + " has more than one targetable, only one is used.");
			}
		}
		
		/// <summary>
		/// Keeps a capsule collider of the given size on the GameObject.
		/// </summary>
		internal void CheckCollider(float radius, float height)
		{
			CapsuleCollider capsule = GetComponent<CapsuleCollider>();
			
			if(capsule == null)
			{
				capsule = gameObject.AddComponent<CapsuleCollider>();
			}
			
			capsule.radius = radius;
			capsule.height = height;
		}
		
		/// <summary>
		/// Keeps the targetable on the ground plane (y = 0).
		/// </summary>
		internal void CheckClamp()
		{
			Vector3 position = transform.position;
			
			if(position.y != 0)
			{
				position.y = 0;
				transform.position = position;
			}
		}
		
		//Casting operators
		//------------------------------
		public static implicit operator int(Targetable targetable)
		{
			// A null targetable converts to int.MinValue, as a null commander does.
			if(targetable == null)
			{
				return int.MinValue;
			}
			
			return targetable.Identifier;
		}
	}
}
