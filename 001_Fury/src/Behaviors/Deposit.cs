using UnityEngine;
using System.Reflection;
using Fury.Controllers;

namespace Fury.Behaviors
{
	[AddComponentMenu("Fury/Deposit")]
	public sealed class Deposit : Targetable, IDeposit
	{
		//Public Members
		//------------------------------
		public Database.Deposit Properties
		{
			get
			{
				return _Properties;
			}
		}
		
		public override float Radius
		{
			get
			{
				return Properties.Radius;
			}
		}
		
		//Serialized Backing Fields
		[SerializeField]
		[Obfuscation(Exclude = true, Feature = "renaming")]
		internal Database.Deposit _Properties;
		
		/// <summary>
		/// Removes the deposit through the Manager, which calls its definition's OnRemoved.
		/// </summary>
		public override void Kill()
		{
			Manager.Instance.RemoveDeposit(this, Manager.Empty);
		}
		
		/// <summary>
		/// Deposits belong to no commander, so they are neutral to all.
		/// </summary>
		public override bool IsTeamOrNeutral(Commander other)
		{
			return true;
		}
		//------------------------------ END OF PUBLIC
		
		internal void Initialize(Database.Deposit entity, int id, byte[] tag)
		{
			Identifier = id;
			
			_Properties = entity;
			
			Controllers = new ControllerCollection();
			
			Controllers.Add(new TagController(tag));
			Controllers.Add(new TokenController());
		}
	}
}
