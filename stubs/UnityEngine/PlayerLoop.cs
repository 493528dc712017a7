// Stand-in for the engine's player loop (not a type of the engine's API): the frame driver a host (stubs/Player, tests)
// calls. RunFrame advances Time and runs Start, Update, Invoke, coroutines, LateUpdate, the canvases' layout, OnGUI,
// end-of-frame coroutines, queued scene/async work and destroys, in the engine's order.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        private sealed class InvokeEntry
        {
            internal MonoBehaviour target;
            internal string methodName;
            internal float dueTime;
            internal float repeatRate;
            internal bool cancelled;
        }

        private static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        private static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        private static readonly List<Action> endOfFrameWork = new List<Action>();
        private static Stopwatch frameClock;

        // The longest frame step, as the engine's maximum delta time.
        public const float MaximumDeltaTime = 1f / 3f;

        // Set by Application.Quit(); the host stops running frames when it sees it.
        public static bool QuitRequested { get; set; }

        // Raised once per frame after the MonoBehaviour Update calls, for stand-ins that advance work per frame.
        public static event Action Updating;

        // Runs one frame with the real time elapsed since the previous frame (capped at MaximumDeltaTime).
        public static void RunFrame()
        {
            float delta = 1f / 60f;
            if (frameClock == null)
            {
                frameClock = Stopwatch.StartNew();
            }
            else
            {
                delta = Math.Min((float)frameClock.Elapsed.TotalSeconds, MaximumDeltaTime);
                frameClock.Restart();
            }
            RunFrame(delta);
        }

        // Runs one frame that lasts deltaTime seconds of unscaled time.
        public static void RunFrame(float deltaTime)
        {
            Time.Advance(deltaTime);
            Lifecycle.RunStarts();
            Lifecycle.RunMessage("Update");
            Action updating = Updating;
            if (updating != null)
            {
                foreach (Action handler in updating.GetInvocationList())
                {
                    try
                    {
                        handler();
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
            RunInvokes();
            CoroutineRunner.RunPhase(false);
            Lifecycle.RunMessage("LateUpdate");
            // The canvases lay their UI out before the frame is drawn.
            Canvas.ForceUpdateCanvases();
            Lifecycle.RunMessage("OnGUI");
            CoroutineRunner.RunPhase(true);
            Action[] work = endOfFrameWork.ToArray();
            endOfFrameWork.Clear();
            foreach (Action action in work)
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            RunDestroys();
        }

        // Sends OnApplicationPause(paused) to the active behaviours, as when the app goes to or comes from the background.
        public static void SendApplicationPause(bool paused)
        {
            Lifecycle.Broadcast("OnApplicationPause", paused);
        }

        // Sends OnApplicationFocus(focused) to the active behaviours.
        public static void SendApplicationFocus(bool focused)
        {
            Lifecycle.Broadcast("OnApplicationFocus", focused);
        }

        // Ends the run as the engine does on quit: OnApplicationQuit, every object destroyed, PlayerPrefs saved; queues are cleared.
        public static void Shutdown()
        {
            Lifecycle.Broadcast("OnApplicationQuit");
            foreach (GameObject go in Lifecycle.LiveGameObjects())
            {
                if (!go.destroyed && ReferenceEquals(go.transform.parentTransform, null))
                {
                    Lifecycle.DestroyNow(go);
                }
            }
            Lifecycle.DestroyScriptableObjects();
            PlayerPrefs.Save();
            invokes.Clear();
            destroyQueue.Clear();
            endOfFrameWork.Clear();
            QuitRequested = false;
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, delay)));
        }

        internal static void AtEndOfFrame(Action action)
        {
            endOfFrameWork.Add(action);
        }

        private static void RunDestroys()
        {
            KeyValuePair<Object, float>[] due = destroyQueue.Where(d => d.Value <= Time.time).ToArray();
            destroyQueue.RemoveAll(d => d.Value <= Time.time);
            foreach (KeyValuePair<Object, float> entry in due)
            {
                if (!entry.Key.destroyed)
                {
                    Lifecycle.DestroyNow(entry.Key);
                }
            }
        }

        internal static void ScheduleInvoke(MonoBehaviour target, string methodName, float delay, float repeatRate)
        {
            invokes.Add(new InvokeEntry { target = target, methodName = methodName, dueTime = Time.time + delay, repeatRate = repeatRate });
        }

        internal static void CancelInvoke(MonoBehaviour target, string methodName)
        {
            foreach (InvokeEntry entry in invokes)
            {
                if (ReferenceEquals(entry.target, target) && (methodName == null || entry.methodName == methodName))
                {
                    entry.cancelled = true;
                }
            }
            invokes.RemoveAll(e => e.cancelled);
        }

        internal static bool IsInvoking(MonoBehaviour target, string methodName)
        {
            return invokes.Any(e => !e.cancelled && ReferenceEquals(e.target, target) && (methodName == null || e.methodName == methodName));
        }

        private static void RunInvokes()
        {
            foreach (InvokeEntry entry in invokes.ToArray())
            {
                if (entry.cancelled || entry.dueTime > Time.time)
                {
                    continue;
                }
                if (entry.target.destroyed)
                {
                    entry.cancelled = true;
                    continue;
                }
                if (entry.repeatRate > 0f)
                {
                    entry.dueTime += entry.repeatRate;
                }
                else
                {
                    entry.cancelled = true;
                }
                if (!entry.target.gameObject.activeInHierarchy)
                {
                    continue;
                }
                if (MessageTable.FindMethod(entry.target.GetType(), entry.methodName, 0) == null)
                {
                    Debug.LogError("Trying to Invoke method: " + entry.target.GetType().Name + "." + entry.methodName + " couldn't be called.");
                    continue;
                }
                MessageTable.Send(entry.target, entry.methodName);
            }
            invokes.RemoveAll(e => e.cancelled);
        }
    }
}
