/*
 * Declares the movement surface that unit code drives, so it can steer, stop and tear down
 * whatever implements it, such as the UnityNavMeshAgent wrapper around Unity's NavMeshAgent.
 */
using UnityEngine;

namespace Fury
{
    /// <summary>
    /// Navigation agent used to move units around.
    /// </summary>
    public interface INavMeshAgent
    {
        Vector3 velocity { get; }
        float radius { get; set; }
        float acceleration { get; set; }
        float angularSpeed { get; set; }
        float speed { get; set; }
        Vector3 nextPosition { get; set; }
        Vector3 destination { get; }
        bool updatePosition { get; set; }
        bool updateRotation { get; set; }
        /// <summary>
        /// True once the agent behind this interface is gone, so callers can test it before using
        /// any other member.
        /// </summary>
        bool isDestroyed { get; }
        void Stop();
        void Destroy();
        void SetDestination(Vector3 destination);
    }
}
