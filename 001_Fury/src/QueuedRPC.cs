/*
 * Schedules RPCs so each human commander receives them at about the same moment. Queue picks the
 * route for a call, _Queue files delayed entries per target player, and Update, driven by a time
 * step, counts them down and sends them. The static table is shared by all views until Clear
 * empties it.
 */
using Fury.Behaviors;
using Fury.Database;
using Fury.General;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Action = Fury.General.Action;
using Commander = Fury.Behaviors.Commander;

namespace Fury
{
    class QueuedRPC
    {
        /// <summary>
        /// One FIFO list per receiving player, kept in the order _Queue added the entries.
        /// </summary>
        private static Dictionary<NetworkPlayer, List<QueuedRPC>> QueuedRPCs = new Dictionary<NetworkPlayer, List<QueuedRPC>>();

        private NetworkView View;
        private float Delay;
        private string Method;
        private NetworkPlayer Target;
        private object[] Args;
        private Action Action;
        private QueuedRPC(NetworkView view, float delay, string method, NetworkPlayer target, object[] args, Action action)
        {
            this.View = view;
            this.Delay = delay;
            this.Method = method;
            this.Target = target;
            this.Args = args;
            this.Action = action;
        }

        /// <summary>
        /// timeStep must be in seconds, since delays are stored in seconds.
        /// </summary>
        internal static void Update(float timeStep)
        {
            foreach (KeyValuePair<NetworkPlayer, List<QueuedRPC>> pair in QueuedRPCs)
            {
                for(int i=0;i<pair.Value.Count;i++)
                {
                    QueuedRPC rpc = pair.Value[i];

                    rpc.Delay -= timeStep;

                    // Only the head of a player's list may fire, so a later entry with a shorter
                    // delay still waits for the ones before it.
                    if(rpc.Delay<=0 && i==0)
                    {
                        // An entry aimed at the local player runs its callback here, since an RPC
                        // is not sent to oneself.
                        if (rpc.Target == Network.player)
                        {
                            rpc.Action.Invoke();
                        }
                        else
                        {
                            rpc.View.RPC(rpc.Method, rpc.Target, rpc.Args);
                        }
                        // Removing i and stepping i back lets the next entry, now at index 0, fire
                        // in the same pass.
                        pair.Value.RemoveAt(i--);
                    }
                }  
            }
        }
        internal static void Clear()
        {
            QueuedRPCs.Clear();
        }
        internal static void Queue(NetworkView view, string method, NetworkMessageInfo info, RPCPermissions perm, Action callback, params object[] args)
        {
            // Largest average ping over all commanders, in milliseconds; each player's delay is
            // this minus their own ping.
            int maxDelay = 0;
            foreach (Commander owner in Manager.Instance.Commanders)
            {
                maxDelay = Math.Max(maxDelay, Network.GetAveragePing(owner.networkView.owner));
            }
            // A zero timestamp marks a local call rather than one that arrived over the network.
            if (info.timestamp > 0) //if the rpc was not called in the Awake/Start function, try to queue it up
            {
                // The server relays an owner-permission call only when the sender owns the view;
                // any other networked call just runs the callback.
                if (Network.isServer && perm == RPCPermissions.Owner && view.owner == info.sender)
                {
                    foreach (Commander owner in Manager.Instance.Commanders)
                    {
                        if(!owner.IsAI)
                        {
                            // Example: pings of 40 and 120 give a maxDelay of 120, so the 40 ms
                            // player waits 80 ms and the 120 ms player waits 0, and both should
                            // get it near the same moment.
                            _Queue(view, maxDelay - Network.GetAveragePing(owner.networkView.owner), method, owner.networkView.owner, args, callback);
                        }
                    }
                }
                else
                {
                    callback.Invoke();
                }
            }
            else // otherwise go ahead and run the method as long as the permissions work out
            {
                if (Network.isServer)
                {
                    foreach (Commander owner in Manager.Instance.Commanders)
                    {
                        if(!owner.IsAI)
                        {
                            _Queue(view, maxDelay - Network.GetAveragePing(owner.networkView.owner), method, owner.networkView.owner, args, callback);
                        }
                    }
                }
                else if (perm == RPCPermissions.Owner && view.owner == Network.player)
                {
                    // A client owner cannot broadcast itself, so it forwards the call to the
                    // server, which then queues it for everyone.
                    view.RPC(method, RPCMode.Server, args);
                }
            }
        }
        private static void _Queue(NetworkView view, int delay, string method, NetworkPlayer target, object[] args, Action action)
        {
            // Delay arrives in milliseconds and is stored in seconds.
            QueuedRPC rpc = new QueuedRPC(view, delay / 1000f, method, target, args, action);

            List<QueuedRPC> rpcs;
            if (!QueuedRPCs.TryGetValue(target, out rpcs))
            {
                rpcs = new List<QueuedRPC>();
                QueuedRPCs.Add(target, rpcs);
            }
            rpcs.Add(rpc);
        }
    }
}
