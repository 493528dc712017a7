// Part of the engine stand-in's player loop: runs coroutines frame by frame (yield null, WaitForSeconds,
// WaitForEndOfFrame, WaitForFixedUpdate, another Coroutine, a nested IEnumerator, CustomYieldInstruction, AsyncOperation).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class CoroutineRunner
    {
        private static readonly List<Coroutine> running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine c = new Coroutine { owner = owner, root = routine, routine = routine, methodName = methodName };
            running.Add(c);
            Step(c);
            return c;
        }

        internal static void Stop(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (ReferenceEquals(c.owner, owner) && !c.finished && which(c))
                {
                    c.finished = true;
                }
            }
        }

        private static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more || c.finished)
            {
                c.finished = true;
                return;
            }
            object yielded = c.routine.Current;
            c.yieldedFrame = Time.frameCount;
            c.waitingOn = yielded;
            WaitForSeconds seconds = yielded as WaitForSeconds;
            if (seconds != null)
            {
                c.resumeAt = Time.time + seconds.seconds;
            }
            else if (yielded is IEnumerator && !(yielded is CustomYieldInstruction))
            {
                c.waitingOn = Start(c.owner, (IEnumerator)yielded, null);
            }
        }

        private static bool Ready(Coroutine c, bool endOfFrame)
        {
            object waiting = c.waitingOn;
            if (waiting is WaitForEndOfFrame)
            {
                return endOfFrame;
            }
            if (endOfFrame)
            {
                return false;
            }
            if (waiting is WaitForSeconds)
            {
                return Time.time >= c.resumeAt;
            }
            Coroutine other = waiting as Coroutine;
            if (other != null)
            {
                return other.finished;
            }
            CustomYieldInstruction custom = waiting as CustomYieldInstruction;
            if (custom != null)
            {
                try
                {
                    return !custom.keepWaiting;
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    return true;
                }
            }
            AsyncOperation operation = waiting as AsyncOperation;
            if (operation != null)
            {
                return operation.isDone;
            }
            // WaitForFixedUpdate also lands here and resumes on the next frame, unlike Unity,
            // which resumes it after the next physics step.
            return Time.frameCount > c.yieldedFrame;
        }

        internal static void RunPhase(bool endOfFrame)
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (c.finished)
                {
                    continue;
                }
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
                {
                    c.finished = true;
                    continue;
                }
                if (Ready(c, endOfFrame))
                {
                    Step(c);
                }
            }
            running.RemoveAll(c => c.finished);
        }
    }
}
