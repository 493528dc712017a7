// Stand-in for UnityEngine.Events: UnityAction delegates and UnityEvent listener lists; the calls a prefab wires to an
// event (persistent calls: a target object and its method, with the argument the prefab gives it, if any) run first and
// are kept when the prefab is instantiated.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> listeners = new List<Delegate>();
        internal readonly List<KeyValuePair<Object, MethodInfo>> persistentCalls = new List<KeyValuePair<Object, MethodInfo>>();

        internal readonly List<object> persistentArguments = new List<object>();

        internal void AddPersistent(Object target, MethodInfo method, object argument = null)
        {
            persistentCalls.Add(new KeyValuePair<Object, MethodInfo>(target, method));
            persistentArguments.Add(argument);
        }

        internal void InvokePersistent(params object[] args)
        {
            KeyValuePair<Object, MethodInfo>[] calls = persistentCalls.ToArray();
            object[] arguments = persistentArguments.ToArray();
            for (int i = 0; i < calls.Length; i++)
            {
                if (calls[i].Key != null)
                {
                    calls[i].Value.Invoke(calls[i].Key, calls[i].Value.GetParameters().Length == 0 ? null : arguments[i] != null ? new[] { arguments[i] } : args);
                }
            }
        }

        internal void Add(Delegate listener)
        {
            if (listener != null)
            {
                listeners.Add(listener);
            }
        }

        /// <summary>
        /// Only the first equal delegate is removed here, while Unity removes every runtime call
        /// with the same target and method.
        /// </summary>
        internal void Remove(Delegate listener)
        {
            listeners.Remove(listener);
        }

        internal Delegate[] Snapshot()
        {
            return listeners.ToArray();
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            Remove(call);
        }

        public void Invoke()
        {
            InvokePersistent();
            foreach (Delegate listener in Snapshot())
            {
                ((UnityAction)listener)();
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            Add(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            Remove(call);
        }

        public void Invoke(T0 arg0)
        {
            InvokePersistent(arg0);
            foreach (Delegate listener in Snapshot())
            {
                ((UnityAction<T0>)listener)(arg0);
            }
        }
    }
}
