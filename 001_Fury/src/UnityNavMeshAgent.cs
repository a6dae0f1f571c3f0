/*
 * Adapts Unity's NavMeshAgent to INavMeshAgent, so unit code moves through the interface and never
 * touches the Unity component. Awake creates the agent on the same GameObject, and the explicit
 * members forward to it.
 */
using UnityEngine;

namespace Fury
{
    [System.Reflection.Obfuscation(Feature = "renaming", Exclude = true)]
    sealed class UnityNavMeshAgent : MonoBehaviour, INavMeshAgent
    {
        private NavMeshAgent Agent;

        Vector3 INavMeshAgent.velocity { get { return this.Agent.velocity; } }
        float INavMeshAgent.radius { get { return this.Agent.radius; } set { this.Agent.radius = value; } }
        float INavMeshAgent.acceleration { get { return this.Agent.acceleration; } set { this.Agent.acceleration = value; } }
        float INavMeshAgent.angularSpeed { get { return this.Agent.angularSpeed; } set { this.Agent.angularSpeed = value; } }
        float INavMeshAgent.speed { get { return this.Agent.speed; } set { this.Agent.speed = value; } }
        Vector3 INavMeshAgent.nextPosition { get { return this.Agent.nextPosition; } set { this.Agent.nextPosition = value; } }
        Vector3 INavMeshAgent.destination { get { return this.Agent.destination; } }
        bool INavMeshAgent.updatePosition { get { return this.Agent.updatePosition; } set { this.Agent.updatePosition = value; } }
        bool INavMeshAgent.updateRotation { get { return this.Agent.updateRotation; } set { this.Agent.updateRotation = value; } }
        /// <summary>
        /// Unity's overloaded null check also catches a wrapper or agent that Unity has already
        /// destroyed.
        /// </summary>
        bool INavMeshAgent.isDestroyed { get { return this == null || this.Agent == null; } }

        void Awake()
        {
            Agent = gameObject.AddComponent<NavMeshAgent>();
            // A base offset of zero keeps the agent's position at the GameObject's pivot.
            Agent.baseOffset = 0;
        }
        void OnDestroy()
        {
            // The added agent goes away with the wrapper, so it is not left behind on the
            // GameObject.
            Destroy(this.Agent);
        }

        void INavMeshAgent.Stop()
        {
            this.Agent.Stop();
        }
        /// <summary>
        /// Destroys both the agent and this wrapper component, but not the GameObject.
        /// </summary>
        void INavMeshAgent.Destroy()
        {
            Destroy(this.Agent);
            Destroy(this);
        }
        void INavMeshAgent.SetDestination(Vector3 destination)
        {
            this.Agent.SetDestination(destination);
        }
    }
}
