// Stand-in for UnityThreading's ThreadBase: a worker thread that its code asks, through ShouldStop, whether to end.
using System;
using System.Threading;

namespace UnityThreading
{
    public abstract class ThreadBase : IDisposable
    {
        [ThreadStatic]
        private static ThreadBase currentThread;

        private readonly Thread thread;
        private volatile bool shouldStop;

        protected ThreadBase(string name)
        {
            thread = new Thread(Run) { Name = name, IsBackground = true };
        }

        /// <summary>The ThreadBase whose thread is running this code; null on other threads.</summary>
        public static ThreadBase CurrentThread
        {
            get { return currentThread; }
        }

        /// <summary>True once the thread was asked to stop (on Dispose or when the application quits).</summary>
        public bool ShouldStop
        {
            get { return shouldStop; }
        }

        public bool IsAlive
        {
            get { return thread.IsAlive; }
        }

        internal void Start()
        {
            thread.Start();
        }

        protected abstract void Do();

        private void Run()
        {
            currentThread = this;
            try
            {
                Do();
            }
            catch (Exception e)
            {
                // As in the engine, an exception on a worker thread is logged and ends only that thread.
                UnityEngine.Debug.LogException(e);
            }
        }

        /// <summary>Asks the thread to stop and waits up to a second for it to end.</summary>
        public void Dispose()
        {
            shouldStop = true;
            if (thread.IsAlive && thread != Thread.CurrentThread)
            {
                thread.Join(1000);
            }
        }
    }
}
