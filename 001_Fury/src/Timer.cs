using Fury.Behaviors;
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Fury
{
    /// <summary>
    /// Object holding information about an execution/command that should be done at a delayed interval, typically with a given state
    /// Useful for periodically executed functions, functions that will survive a unit's life, and one-off scheduled commands
    /// </summary>
    public class Timer
    {
        /// <summary>
        /// Seconds before the first call; once below zero the callback runs once every frame.
        /// </summary>
        private float Delay;         //The delay until the callback is first executed
        /// <summary>
        /// Only counts down after Delay has passed; a duration of zero or less removes the timer
        /// after a single call.
        /// </summary>
        private float Duration;      //Counts down until the callback should be called
        private Delegate Callback;      //The callback to call
        private object[] State;     //Current state of the timer

        /// <summary>
        /// One shared list for all timers, so Clear removes timers started by every caller.
        /// </summary>
        private static List<Timer> Timers;

        internal Timer(float delay, float duration, Delegate callback, params object[] state)
        {
            this.Delay = delay;
            this.Duration = duration;
            this.Callback = callback;
            this.State = state;
        }

        static Timer()
        {
            Timers = new List<Timer>();
        }

        /// <summary>
        /// Create and return a new timer with the given delay, duration, callback and state
        /// </summary>
        public static Timer Start(float delay, float duration, Delegate callback, params object[] state)
        {
            Timer t = new Timer(delay, duration, callback, state);
            Timers.Add(t);
            return t;
        }

        /// <summary>
        /// Clear all timers from the manager
        /// </summary>
        public static void Clear()
        {
            Timers.Clear();
        }

        /// <summary>
        /// Remove the timer from the list of timers managed
        /// </summary>
        public static bool Remove(Timer t)
        {
            return t != null && Timers.Remove(t);
        }

        /// <summary>
        /// Update the timers, deleting them if their duration/delay have elapsed
        /// </summary>
        internal static void Update()
        {
            // Callbacks may start, remove or clear timers, so the pass runs over a copy and skips
            // the timers that an earlier callback removed.
            Timer[] timers = Timers.ToArray();
            for (int i = 0; i < timers.Length; i++)
            {
                Timer t = timers[i];
                if (!Timers.Contains(t))
                {
                    continue;
                }
                t.Delay -= Time.deltaTime;
                if (t.Delay < 0)
                {
                    try
                    {
                        // State is spread as the callback's arguments, so its count and types must
                        // match the delegate's parameters.
                        t.Callback.DynamicInvoke(t.State);
                    }
                    catch (Exception e)
                    {
                        Debug.LogError("Timer could not execute callback method.");
                        Debug.LogError(e);
                    }

                    t.Duration -= Time.deltaTime;
                    if (t.Duration <= 0)
                    {
                        Timers.Remove(t);
                    }
                }
            }
        }
    }
}
