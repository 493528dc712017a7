// Part of the engine stand-in: Object.Instantiate. A GameObject is copied with its children and components; the fields the
// engine serializes (public or [SerializeField], of serializable types) are copied, references into the copied tree point
// to the copies, UnityEvents keep only the prefab's persistent calls (on the copies); then the copy gets Awake/OnEnable when active.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Cloner
    {
        /// <summary>
        /// Nesting stops at 7 levels here, where Unity's serializer goes to 10, so deeper plain
        /// objects come out null in this stub.
        /// </summary>
        private const int MaxDepth = 7;

        internal static T CreateInstance<T>(Type type) where T : class
        {
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor == null)
            {
                return (T)RuntimeHelpers.GetUninitializedObject(type);
            }
            try
            {
                return (T)ctor.Invoke(null);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw();
                throw;
            }
        }

        internal static Object Clone(Object original)
        {
            GameObject go = original as GameObject;
            Component component = original as Component;
            if (!ReferenceEquals(component, null))
            {
                go = component.gameObject;
            }
            if (!ReferenceEquals(go, null))
            {
                Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
                List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
                GameObject copy = BuildTree(go, map, pairs);
                foreach (KeyValuePair<Component, Component> pair in pairs)
                {
                    CopyFields(pair.Key, pair.Value, map, 0);
                }
                copy.name = go.name + "(Clone)";
                if (copy.activeInHierarchy)
                {
                    Lifecycle.HierarchyActiveChanged(copy, true);
                }
                return ReferenceEquals(component, null) ? copy : (Object)map[component];
            }
            Object clone = CreateInstance<Object>(original.GetType());
            CopyFields(original, clone, new Dictionary<object, object>(ReferenceEqualityComparer.Instance), 0);
            clone.name = original.name + "(Clone)";
            ScriptableObject so = clone as ScriptableObject;
            if (!ReferenceEquals(so, null))
            {
                Lifecycle.ScriptableObjectCreated(so);
            }
            return clone;
        }

        private static GameObject BuildTree(GameObject source, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject copy = new GameObject(source.name);
            copy.activeSelfValue = source.activeSelfValue;
            copy.layer = source.layer;
            copy.tag = source.tag;
            if (source.transform is RectTransform)
            {
                copy.ReplaceTransform(new RectTransform());
            }
            copy.transform.CopyValuesFrom(source.transform);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.ToArray())
            {
                if (c.destroyed || c is Transform)
                {
                    continue;
                }
                Component nc = CreateInstance<Component>(c.GetType());
                copy.Attach(nc);
                Lifecycle.Track(nc);
                map[c] = nc;
                pairs.Add(new KeyValuePair<Component, Component>(c, nc));
            }
            foreach (Transform child in source.transform.children.ToArray())
            {
                if (child.gameObject.destroyed)
                {
                    continue;
                }
                GameObject childCopy = BuildTree(child.gameObject, map, pairs);
                childCopy.transform.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        private static bool IsSerialized(FieldInfo f)
        {
            return !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsNotSerialized
                && (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
                && IsSerializableType(f.FieldType);
        }

        private static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string))
            {
                return true;
            }
            if (typeof(Object).IsAssignableFrom(t) || typeof(UnityEventBase).IsAssignableFrom(t))
            {
                return true;
            }
            if (t.IsArray)
            {
                Type element = t.GetElementType();
                return t.GetArrayRank() == 1 && !element.IsArray && IsSerializableType(element);
            }
            // A list of lists or arrays, or an array of lists, passes here, though Unity does not
            // serialize nested containers.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializableType(t.GetGenericArguments()[0]);
            }
            if (t.IsGenericType || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t))
            {
                return false;
            }
            return t.IsDefined(typeof(SerializableAttribute), false) && (t.Namespace == null || !t.Namespace.StartsWith("System", StringComparison.Ordinal));
        }

        private static void CopyFields(object source, object target, Dictionary<object, object> map, int depth)
        {
            for (Type t = source.GetType(); t != null && t != typeof(Object) && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (IsSerialized(f))
                    {
                        f.SetValue(target, CloneValue(f.GetValue(source), map, depth));
                    }
                }
            }
        }

        private static object CloneValue(object value, Dictionary<object, object> map, int depth)
        {
            if (value == null)
            {
                return null;
            }
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string)
            {
                return value;
            }
            Object unityObject = value as Object;
            if (!ReferenceEquals(unityObject, null))
            {
                object mapped;
                return map.TryGetValue(unityObject, out mapped) ? mapped : value;
            }
            UnityEventBase unityEvent = value as UnityEventBase;
            if (unityEvent != null)
            {
                UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(t);
                for (int i = 0; i < unityEvent.persistentCalls.Count; i++)
                {
                    KeyValuePair<Object, MethodInfo> call = unityEvent.persistentCalls[i];
                    object target;
                    copy.AddPersistent(map.TryGetValue(call.Key, out target) ? (Object)target : call.Key, call.Value, unityEvent.persistentArguments[i]);
                }
                return copy;
            }
            if (depth >= MaxDepth)
            {
                return t.IsValueType ? value : null;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CloneValue(array.GetValue(i), map, depth + 1), i);
                }
                return copy;
            }
            IList list = value as IList;
            if (list != null)
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object item in list)
                {
                    copy.Add(CloneValue(item, map, depth + 1));
                }
                return copy;
            }
            if (t.IsValueType)
            {
                return value;
            }
            object clone = CreateInstance<object>(t);
            CopyFields(value, clone, map, depth + 1);
            return clone;
        }
    }
}
