/*
 * Each entity builds one collection and adds its controllers; the typed properties look each one
 * up by scanning the list on every read, with no caching.
 */
using System.Collections;
using System.Collections.Generic;

namespace Fury.Controllers
{
	/// <summary>
	/// An entity's controllers in the order they were added. Each property is the first controller of
	/// its type, or null.
	/// </summary>
	public sealed class ControllerCollection : IEnumerable<Controller>
	{
		private List<Controller> Controllers = new List<Controller>();
		
		public MovementController MovementController { get { return Find<MovementController>(); } }
		public WeaponController WeaponController { get { return Find<WeaponController>(); } }
		public AbilityController AbilityController { get { return Find<AbilityController>(); } }
		public StatusController StatusController { get { return Find<StatusController>(); } }
		public VitalityController VitalityController { get { return Find<VitalityController>(); } }
		public TokenController TokenController { get { return Find<TokenController>(); } }
		public TagController TagController { get { return Find<TagController>(); } }
		
		internal void Add(Controller controller)
		{
			Controllers.Add(controller);
		}
		
		private T Find<T>() where T : Controller
		{
			foreach(Controller controller in Controllers)
			{
				// The first match wins, so a second controller of the same type is reachable only
				// by enumerating.
				if(controller is T)
				{
					return (T)controller;
				}
			}
			
			// Null means the entity lacks that controller, which callers such as
			// MovementController check for.
			return null;
		}
		
		/// <summary>
		/// Enumeration follows add order, so a deposit yields its TagController and then its
		/// TokenController.
		/// </summary>
		public IEnumerator<Controller> GetEnumerator()
		{
			return Controllers.GetEnumerator();
		}
		
		IEnumerator IEnumerable.GetEnumerator()
		{
			return Controllers.GetEnumerator();
		}
	}
}
