using Fury.Database;
using Fury.Controllers;
using System.Collections.Generic;
using UnityEngine;
using Fury.General;
namespace Fury.Behaviors
{
    /// <summary>
    /// This interface describes the behavior of every unit.
    /// </summary>
    public interface IUnit
    {
        /// <summary>
        /// The instance of this unit.
        /// </summary>
        int Identifier { get; }
        /// <summary>
        /// Properies of this unit.
        /// </summary>
        Fury.Database.Unit Properties { get; }
        /// <summary>
        /// Player Commander who owns this unit.
        /// </summary>
        Commander Owner { get; }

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

        /// <summary>
        /// Add a status to this unit.
        /// </summary>
        /// <param name="status">Status to add.</param>
        /// <param name="from">Unit adding said status.</param>
        void AddStatus(Status status, Unit from);
        /// <summary>
        /// Remove all instances of this status-type from the unit.
        /// </summary>
        /// <param name="status">Status to remove.</param>
        void RemoveStatus(Status status);
        /// <summary>
        /// Modify the health of this unit, resulting in death should it be 0.
        /// </summary>
        /// <param name="amount">Amount to add/subtract from the health.</param>
        /// <param name="from">Unit modifying the health.</param>
        /// <param name="source">Source of the change.</param>
        void ModifyHealth(int amount, Unit from, ChangeSource source);
        /// <summary>
        /// Modify the energy for this unit.
        /// </summary>
        /// <param name="energy">Type of energy to modify.</param>
        /// <param name="amount">Amount to modify by</param>
        void ModifyEnergy(Energy energy, int amount);
        /// <summary>
        /// Change the owning commander.
        /// </summary>
        /// <param name="index">Index of the new owning commander.</param>
        void ChangeOwner(CommanderIndices index);
        /// <summary>
        /// Orders the unit to move to a given location.
        /// </summary>
        /// <param name="position">Position to move to.</param>
        void Order(Vector3 position);
        /// <summary>
        /// Order the unit to a target.
        /// </summary>
        /// <param name="target">The target to move to.</param>
        void Order(Targetable target);
        /// <summary>
        /// Cast an ability
        /// </summary>
        /// <param name="ability">Ability to cast.</param>
        /// <param name="target">Target to shoot the ability at.</param>
        void Order(Ability ability, Targetable target, Vector3 pos);
    }

}
