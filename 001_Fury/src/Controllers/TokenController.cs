/*
 * Holds a unit's or commander's token stacks, each with a byte list of states. SetStackState finds
 * a stack by identifier, pads its states with zeros up to the index, writes the value and returns
 * the previous one. GetState and SetState swap the whole stack list.
 */
using System.Collections.Generic;
using Fury.General;
using Fury.Behaviors;

namespace Fury.Controllers
{
	public sealed class TokenController : Controller
	{
		public ReadOnlyList<Stack> Stacks { get; private set; }
		
		internal TokenController()
		{
			Stacks = new ReadOnlyList<Stack>();
		}
		
		internal byte SetStackState(int stackID, byte index, byte val)
		{
			//Find stack
			foreach(Stack stack in Stacks)
			{
				if(stack.Identifier == stackID)
				{
					//Add our new states
					while(index >= stack.States.Count)
					{
						// For a stack with 2 states and index 4, three zeros are added, and the
						// returned old value is 0.
						stack.States.Add(0);
					}
					
					//Set
					byte old = stack.States[index];
					
					stack.States[index] = val;
					
					//Return
					return old;
				}
			}
			
			// An unknown stack identifier changes nothing and returns 0.
			return 0;
		}
		
		internal override object GetState()
		{
			return Stacks;
		}

		internal override void SetState(object state)
		{
			// A state of any other type sets Stacks to null.
			Stacks = state as ReadOnlyList<Stack>;
		}
	}
}
