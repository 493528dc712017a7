// Stand-in for UnityThreading's ActionThread: a ThreadBase that runs one action.
using System;

namespace UnityThreading
{
    public sealed class ActionThread : ThreadBase
    {
        private readonly Action<ActionThread> action;

        internal ActionThread(Action<ActionThread> action, string name) : base(name)
        {
            this.action = action;
        }

        protected override void Do()
        {
            action(this);
        }
    }
}
