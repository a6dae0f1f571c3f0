/*
 * Targetable definition for deposits, with hooks that receive the scene deposit. By default,
 * removal destroys its game object and creation does nothing.
 */
using System;
using UnityEngine;
using Fury.Database;
using Fury.Behaviors;

namespace Fury.Database
{
	public class Deposit : Targetable
	{
		#region Public Virtual Members
		public virtual void OnRemoved(Behaviors.Deposit deposit)
		{
			// An override that skips this base call leaves the object in the scene.
			UnityEngine.Object.Destroy(deposit.gameObject);
		}

		public virtual void OnCreated(Behaviors.Deposit deposit)
		{
		}
		#endregion
	}
}
