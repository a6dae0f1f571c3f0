using UnityEngine;

namespace Fury.Behaviors
{
	/// <summary>
	/// Keeps a unit's current animation state. A request replaces it when its priority is at least the
	/// current one's, or when the current one's time has run out.
	/// </summary>
	[AddComponentMenu("Fury/Animator")]
	public sealed class Animator : MonoBehaviour
	{
		//Public Members
		//------------------------------
		public Unit Parent { get; internal set; }
		public AnimationStates State { get; private set; }
		//------------------------------ END OF PUBLIC
		
		private int Priority;
		private float EndTime;
		
		internal void ChangeState(AnimationStates state, int priority, float time)
		{
			if(priority >= Priority || Time.time >= EndTime)
			{
				State = state;
				Priority = priority;
				EndTime = Time.time + time;
			}
		}
	}
}
