// Stand-in for UnityThreading's Dispatcher: a queue of actions, filled from any thread, that the main thread runs on the
// next frame of the engine's player loop.
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace UnityThreading
{
    public sealed class Dispatcher
    {
        private readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();

        internal Dispatcher()
        {
        }

        /// <summary>Queues the action for the main thread; the task completes once it has run there.</summary>
        public Task Dispatch(Action action)
        {
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            queue.Enqueue(() =>
            {
                try
                {
                    action();
                    done.SetResult(true);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                    done.SetException(e);
                }
            });
            return done.Task;
        }

        /// <summary>Runs the actions queued before this call (actions they queue wait for the next frame).</summary>
        internal void ProcessTasks()
        {
            for (int count = queue.Count; count > 0 && queue.TryDequeue(out Action action); count--)
            {
                action();
            }
        }

        internal void Clear()
        {
            while (queue.TryDequeue(out Action _))
            {
            }
        }
    }
}
