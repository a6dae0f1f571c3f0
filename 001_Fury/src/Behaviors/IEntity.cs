using Fury.Controllers;
using Fury.Database;
namespace Fury.Behaviors
{
    /// <summary>
    /// An Entity for the Fury Engine.
    /// </summary>
    public interface IEntity
    {
        /// <summary>
        /// Identifier that corresponds to all clients. The index for this object can be derrived from the prefix of the network view.
        /// </summary>
        int Identifier { get; }
        /// <summary>
        /// Collection of controllers for this unit.
        /// </summary>
        ControllerCollection Controllers { get; }

        /// <summary>
        /// Sets a custom bit of serialized data, for your own little uses.
        /// </summary>
        /// <param name="tag">The data serialized into an RPC.</param>
        void SetTag(byte[] tag);
    }
}
