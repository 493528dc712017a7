// Stand-in for UnityThreading's UnityThreadHelper: starts worker threads and owns the main-thread Dispatcher. The
// dispatcher is pumped once per frame through the engine stand-in's PlayerLoop.Updating hook; a hidden
// "[UnityThreadHelper]" object stops the worker threads when the application quits, as the engine's helper object does.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityThreading;

public class UnityThreadHelper : MonoBehaviour
{
    private static readonly object sync = new object();
    private static readonly List<ThreadBase> threads = new List<ThreadBase>();
    private static Dispatcher dispatcher;
    private static UnityThreadHelper instance;

    /// <summary>The main-thread dispatcher; first reached on the main thread (CreateThread does it).</summary>
    public static Dispatcher Dispatcher
    {
        get
        {
            EnsureHelper();
            return dispatcher;
        }
    }

    public static ActionThread CreateThread(Action<ActionThread> action, bool autoStartThread, string name)
    {
        EnsureHelper();
        var thread = new ActionThread(action, name);
        lock (sync)
        {
            threads.RemoveAll(t => !t.IsAlive && t.ShouldStop);
            threads.Add(thread);
        }
        if (autoStartThread)
        {
            thread.Start();
        }
        return thread;
    }

    public static ActionThread CreateThread(Action action, bool autoStartThread, string name)
    {
        return CreateThread(t => action(), autoStartThread, name);
    }

    private static void EnsureHelper()
    {
        lock (sync)
        {
            if (dispatcher == null)
            {
                dispatcher = new Dispatcher();
                PlayerLoop.Updating += dispatcher.ProcessTasks;
            }
            if (instance == null)
            {
                var go = new GameObject("[UnityThreadHelper]");
                go.hideFlags = HideFlags.HideAndDontSave;
                DontDestroyOnLoad(go);
                instance = go.AddComponent<UnityThreadHelper>();
            }
        }
    }

    private void OnDestroy()
    {
        // The application quits (or the helper object goes away): every worker is asked to stop and queued work is dropped.
        ThreadBase[] running;
        lock (sync)
        {
            running = threads.ToArray();
            threads.Clear();
            if (ReferenceEquals(instance, this))
            {
                instance = null;
            }
        }
        foreach (ThreadBase thread in running)
        {
            thread.Dispose();
        }
        dispatcher?.Clear();
    }
}
