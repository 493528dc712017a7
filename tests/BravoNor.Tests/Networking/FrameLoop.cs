using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using BravoNor.Engine.Utilities;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.Tests.Networking
{
    /// <summary>
    /// The test's frame loop: runs coroutines one step per frame (as the engine does, the first
    /// step at once) and delays by real time.
    /// </summary>
    public sealed class FrameLoop : IRoutineRunner, CancelableDelayHandler
    {
        /// <summary>
        /// Routines still running. A routine leaves the list when MoveNext returns false or when it
        /// is stopped.
        /// </summary>
        readonly List<IEnumerator> Routines = new List<IEnumerator>();

        public void StartCoroutine(IEnumerator routine)
        {
            // The first step runs inside this call. A routine that ends in that step is never
            // added, so Delay(0, ...) calls onCompletion before Delay returns.
            if (routine.MoveNext())
            {
                Routines.Add(routine);
            }
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Routines.Remove(routine);
        }

        public Cancelable Delay(float seconds, Action onCompletion)
        {
            var routine = Wait(seconds, onCompletion);
            StartCoroutine(routine);
            return new DelayHandle(this, routine);
        }

        static IEnumerator Wait(float seconds, Action onCompletion)
        {
            var clock = Stopwatch.StartNew();
            // The clock starts at the first step, which runs inside Delay.
            while (clock.Elapsed.TotalSeconds < seconds)
            {
                yield return null;
            }
            onCompletion();
        }

        /// <summary>
        /// Frames advance only while this method runs. It throws TimeoutException once
        /// timeoutSeconds of real time pass with the condition still false.
        /// </summary>
        public void RunUntil(Func<bool> condition, double timeoutSeconds = 20)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.Elapsed.TotalSeconds > timeoutSeconds)
                {
                    throw new TimeoutException("condition not met in " + timeoutSeconds + " s");
                }
                // Steps over a copy, because a step may start or stop routines. The Contains check
                // skips a routine stopped earlier in the same frame.
                foreach (var routine in Routines.ToArray())
                {
                    if (Routines.Contains(routine) && !routine.MoveNext())
                    {
                        Routines.Remove(routine);
                    }
                }
                // Sleeps in real time so that delays and server replies can move on between
                // frames.
                Thread.Sleep(2);
            }
        }

        sealed class DelayHandle : Cancelable
        {
            readonly FrameLoop Loop;
            readonly IEnumerator Routine;

            public DelayHandle(FrameLoop loop, IEnumerator routine)
            {
                Loop = loop;
                Routine = routine;
            }

            public void Cancel()
            {
                Loop.StopCoroutine(Routine);
            }

            public bool IsRetrying
            {
                get { return false; }
            }
        }
    }
}
