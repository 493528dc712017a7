/*
 * Reports the time left until a UTC deadline at a fixed interval through a signal, and stops after
 * reporting zero or when cancelled.
 */
using System;
using System.Collections;
using strange.extensions.signal.impl;
using BravoNor.Engine.Utilities;
using UnityEngine;

namespace BravoNor.Common
{
    public class CountdownIntervalSignal : Signal<TimeSpan>
    {
        // no code
    }

    public class CountDown
    {
        public readonly CountdownIntervalSignal CountdownIntervalSignal = new CountdownIntervalSignal();
        private readonly DateTime EndDateTime;
        private readonly float CountdownIntervalInSeconds;
        private bool Done;

        public CountDown(DateTime endDateTime, float intervalInSeconds, IRoutineRunner routineRunner)
        {
            EndDateTime             = endDateTime;
            CountdownIntervalInSeconds = intervalInSeconds;

            // The countdown starts as soon as the object is constructed; there is no separate
            // start call.
            routineRunner.StartCoroutine(Countdown());
        }

        public void Cancel()
        {
            Done = true;
        }

        public TimeSpan TimeRemaining()
        {
            var timeRemaining = EndDateTime.Subtract(DateTime.UtcNow);
            // Measured against DateTime.UtcNow and clamped, so a past deadline gives a TimeSpan of
            // zero, never a negative one.
            return timeRemaining.TotalMilliseconds <= 0? new TimeSpan(0): timeRemaining;
        }

        private IEnumerator Countdown()
        {
            while (!Done)
            {
                yield return new WaitForSeconds(CountdownIntervalInSeconds);
                
                // This second check means a Cancel that arrives during the wait suppresses the
                // pending dispatch.
                if (!Done)
                {
                    var timeRemaining = TimeRemaining();
                    if (timeRemaining.Ticks <= 0)
                    {
                        // The final zero value is still dispatched below. For example, with 2.5 s
                        // left and a 1 s interval, listeners receive about 1.5 s, then 0.5 s, then
                        // 0.
                        Done = true;
                    }

                    CountdownIntervalSignal.Dispatch(timeRemaining);
                }
            }
        }
    }
}
