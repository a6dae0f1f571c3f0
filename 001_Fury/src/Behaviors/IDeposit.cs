using Fury.Database;
using UnityEngine;
namespace Fury.Behaviors
{
    /// <summary>
    /// Deposit interface for the unit class
    /// </summary>
    public interface IDeposit
    {
        /// <summary>
        /// Identifier of this deposit.
        /// </summary>
        int Identifier { get; }
        /// <summary>
        /// Properties of this deposit.
        /// </summary>
        Fury.Database.Deposit Properties { get; }
        /// <summary>
        /// Create a token stack.
        /// </summary>
        /// <param name="token">The token being generated.</param>
        /// <param name="state">The state this token stack should start in.</param>
        void CreateTokenStack(Token token, byte[] state);
        /// <summary>
        /// Remove the token stack.
        /// </summary>
        /// <param name="stack">The stack of tokens to remove.</param>
        void RemoveTokenStack(Stack stack);
        /// <summary>
        /// Attempt to change the state of the token
        /// </summary>
        /// <param name="stack">The token stack's state set.</param>
        /// <param name="index">The index in the token's state array to set.</param>
        /// <param name="val">The value to set the state element to... make sure it's in bounds!</param>
        void ModifyTokenStackState(Stack stack, byte index, byte val);
    }
}
