// Part of the engine stand-in's player loop: the live objects and the MonoBehaviour messages (Awake, OnEnable, Start,
// OnDisable, OnDestroy, ...) sent when components are added, activated, enabled, destroyed and on each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class MessageTable
    {
        private static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        // The most derived method of that name and parameter count, public or not, as the engine finds its messages.
        internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
        {
            (Type, string, int) key = (type, name, parameterCount);
            lock (cache)
            {
                MethodInfo found;
                if (cache.TryGetValue(key, out found))
                {
                    return found;
                }
                for (Type t = type; found == null && t != null && t != typeof(Object); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == parameterCount)
                        {
                            found = m;
                            break;
                        }
                    }
                }
                cache[key] = found;
                return found;
            }
        }

        // Calls the message if the object has it; an exception is logged, as the engine does, and the loop goes on.
        internal static object Send(object target, string name, params object[] args)
        {
            MethodInfo method = FindMethod(target.GetType(), name, args.Length);
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(target, args.Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
            return null;
        }
    }

    internal static class Lifecycle
    {
        private static readonly List<GameObject> gameObjects = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        private static readonly List<ScriptableObject> scriptableObjects = new List<ScriptableObject>();

        internal static void Register(GameObject go)
        {
            gameObjects.Add(go);
        }

        internal static GameObject[] LiveGameObjects()
        {
            return gameObjects.Where(g => !g.destroyed).ToArray();
        }

        internal static void Track(Component component)
        {
            MonoBehaviour mb = component as MonoBehaviour;
            if (!ReferenceEquals(mb, null))
            {
                behaviours.Add(mb);
            }
        }

        internal static void ComponentAdded(Component component)
        {
            if (!ReferenceEquals(component.gameObject, null) && component.gameObject.isAsset)
            {
                return;
            }
            Track(component);
            MonoBehaviour mb = component as MonoBehaviour;
            if (ReferenceEquals(mb, null) || !mb.gameObject.activeInHierarchy)
            {
                return;
            }
            Awake(mb);
            if (!mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy && !mb.enableSent)
            {
                Enable(mb);
            }
        }

        private static void Awake(MonoBehaviour mb)
        {
            mb.awoken = true;
            MessageTable.Send(mb, "Awake");
        }

        private static void Enable(MonoBehaviour mb)
        {
            mb.enableSent = true;
            if (!mb.started && !pendingStart.Contains(mb))
            {
                pendingStart.Add(mb);
            }
            MessageTable.Send(mb, "OnEnable");
        }

        private static void Disable(MonoBehaviour mb)
        {
            mb.enableSent = false;
            MessageTable.Send(mb, "OnDisable");
        }

        private static void CollectActiveChain(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelfValue && !child.gameObject.destroyed)
                {
                    CollectActiveChain(child.gameObject, into);
                }
            }
        }

        // go (and each descendant active by itself) became active or inactive in the hierarchy.
        internal static void HierarchyActiveChanged(GameObject go, bool active)
        {
            List<GameObject> affected = new List<GameObject>();
            CollectActiveChain(go, affected);
            foreach (GameObject g in affected)
            {
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (mb.destroyed || g.activeInHierarchy != active)
                    {
                        continue;
                    }
                    if (active)
                    {
                        if (!mb.awoken)
                        {
                            Awake(mb);
                        }
                        if (!mb.destroyed && mb.enabled && !mb.enableSent && g.activeInHierarchy)
                        {
                            Enable(mb);
                        }
                    }
                    else
                    {
                        if (mb.enableSent)
                        {
                            Disable(mb);
                        }
                        CoroutineRunner.Stop(mb, c => true);
                    }
                }
            }
        }

        internal static void EnabledChanged(Behaviour behaviour)
        {
            MonoBehaviour mb = behaviour as MonoBehaviour;
            if (ReferenceEquals(mb, null) || mb.destroyed || ReferenceEquals(mb.gameObject, null) || !mb.gameObject.activeInHierarchy)
            {
                return;
            }
            if (mb.enabled && !mb.enableSent)
            {
                if (!mb.awoken)
                {
                    Awake(mb);
                }
                Enable(mb);
            }
            else if (!mb.enabled && mb.enableSent)
            {
                Disable(mb);
            }
        }

        internal static void RunStarts()
        {
            for (int round = 0; round < 16 && pendingStart.Count > 0; round++)
            {
                MonoBehaviour[] batch = pendingStart.ToArray();
                bool any = false;
                foreach (MonoBehaviour mb in batch)
                {
                    if (mb.destroyed || mb.started)
                    {
                        pendingStart.Remove(mb);
                        continue;
                    }
                    if (!mb.enableSent)
                    {
                        continue;
                    }
                    any = true;
                    mb.started = true;
                    pendingStart.Remove(mb);
                    IEnumerator routine = MessageTable.Send(mb, "Start") as IEnumerator;
                    if (routine != null && !mb.destroyed && mb.gameObject.activeInHierarchy)
                    {
                        CoroutineRunner.Start(mb, routine, "Start");
                    }
                }
                if (!any)
                {
                    break;
                }
            }
        }

        internal static void RunMessage(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.started && mb.enableSent && !mb.destroyed && MessageTable.FindMethod(mb.GetType(), message, 0) != null)
                {
                    MessageTable.Send(mb, message);
                }
            }
        }

        internal static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy && MessageTable.FindMethod(mb.GetType(), message, args.Length) != null)
                {
                    MessageTable.Send(mb, message, args);
                }
            }
        }

        internal static void ScriptableObjectCreated(ScriptableObject so)
        {
            scriptableObjects.Add(so);
            MessageTable.Send(so, "Awake");
            MessageTable.Send(so, "OnEnable");
        }

        internal static void DestroyScriptableObjects()
        {
            foreach (ScriptableObject so in scriptableObjects.ToArray())
            {
                DestroyNow(so);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (!ReferenceEquals(go, null))
            {
                DestroyGameObject(go);
                return;
            }
            if (obj is Transform)
            {
                Debug.LogError("Destroying the Transform component is not allowed: destroy the GameObject instead.");
                return;
            }
            Component component = obj as Component;
            if (!ReferenceEquals(component, null))
            {
                DestroyComponent(component);
                if (!ReferenceEquals(component.gameObject, null))
                {
                    component.gameObject.components.Remove(component);
                }
                return;
            }
            ScriptableObject so = obj as ScriptableObject;
            if (!ReferenceEquals(so, null))
            {
                MessageTable.Send(so, "OnDisable");
                MessageTable.Send(so, "OnDestroy");
                scriptableObjects.Remove(so);
            }
            obj.destroyed = true;
        }

        private static void DestroyGameObject(GameObject go)
        {
            if (go.activeInHierarchy)
            {
                go.SetActive(false);
            }
            List<GameObject> all = new List<GameObject>();
            CollectAll(go, all);
            // Every component hears OnDestroy while its neighbours are still there; then they all go.
            foreach (GameObject g in all)
            {
                foreach (Component c in g.components.ToArray())
                {
                    DestroyComponent(c, false);
                }
            }
            foreach (GameObject g in all)
            {
                foreach (Component c in g.components)
                {
                    c.destroyed = true;
                }
                g.destroyed = true;
            }
            go.transform.DetachFromParent();
            gameObjects.RemoveAll(g => g.destroyed);
        }

        private static void CollectAll(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform child in go.transform.children.ToArray())
            {
                CollectAll(child.gameObject, into);
            }
        }

        private static void DestroyComponent(Component component, bool markDestroyed = true)
        {
            MonoBehaviour mb = component as MonoBehaviour;
            if (!ReferenceEquals(mb, null))
            {
                if (mb.enableSent)
                {
                    Disable(mb);
                }
                if (mb.awoken)
                {
                    MessageTable.Send(mb, "OnDestroy");
                }
                CoroutineRunner.Stop(mb, c => true);
                PlayerLoop.CancelInvoke(mb, null);
                behaviours.Remove(mb);
                pendingStart.Remove(mb);
            }
            component.destroyed = markDestroyed;
        }

        internal static IEnumerable<Object> FindObjects(Type type, bool includeInactive)
        {
            foreach (GameObject go in LiveGameObjects())
            {
                if (!includeInactive && !go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    yield return go;
                }
                foreach (Component c in go.components.ToArray())
                {
                    if (!c.destroyed && type.IsInstanceOfType(c))
                    {
                        yield return c;
                    }
                }
            }
            foreach (ScriptableObject so in scriptableObjects.ToArray())
            {
                if (!so.destroyed && type.IsInstanceOfType(so))
                {
                    yield return so;
                }
            }
        }
    }
}
