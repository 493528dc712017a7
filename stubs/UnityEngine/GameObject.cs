// Stand-in for UnityEngine.GameObject: a named holder of components with a place in the Transform tree,
// active or not; activation runs the MonoBehaviour messages through the headless player loop.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform transformComponent;
        internal bool activeSelfValue = true;
        internal bool dontDestroyOnLoad;

        /// <summary>
        /// Any int is kept here, whereas Unity accepts only layers 0 to 31 and logs an error for
        /// others.
        /// </summary>
        public int layer { get; set; }

        public string tag { get; set; } = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        private GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            transformComponent = new Transform();
            Attach(transformComponent);
            if (!asset)
            {
                Lifecycle.Register(this);
            }
        }

        // A prefab asset: outside the scene, never found, awoken or updated; its instances are scene objects.
        internal readonly bool isAsset;

        internal static GameObject CreateAsset(string name)
        {
            return new GameObject(name, true);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        public Transform transform
        {
            get { return transformComponent; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!activeSelfValue || destroyed)
                {
                    return false;
                }
                Transform parent = transformComponent.parentTransform;
                return ReferenceEquals(parent, null) || parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            // A destroyed object is silently ignored here, whereas Unity throws
            // MissingReferenceException on any call to a destroyed GameObject.
            if (value == activeSelfValue || destroyed)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            activeSelfValue = value;
            bool isActive = activeInHierarchy;
            if (wasActive != isActive)
            {
                Lifecycle.HierarchyActiveChanged(this, isActive);
            }
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        // ---- components ----

        internal void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (!typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
            {
                Debug.LogError("AddComponent: " + componentType + " is not a component type that can be added.");
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(transformComponent is RectTransform))
                {
                    ReplaceTransform(new RectTransform());
                    return transformComponent;
                }
                return componentType.IsInstanceOfType(transformComponent) ? transformComponent : null;
            }
            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type needed in new[] { require.m_Type0, require.m_Type1, require.m_Type2 })
                {
                    if (needed != null && ReferenceEquals(GetComponentRaw(needed), null))
                    {
                        AddComponent(needed);
                    }
                }
            }
            if (typeof(UnityEngine.EventSystems.UIBehaviour).IsAssignableFrom(componentType) && !(transformComponent is RectTransform))
            {
                ReplaceTransform(new RectTransform());
            }
            Component component = Cloner.CreateInstance<Component>(componentType);
            Attach(component);
            Lifecycle.ComponentAdded(component);
            return component;
        }

        internal void ReplaceTransform(Transform replacement)
        {
            Transform old = transformComponent;
            replacement.CopyFrom(old);
            replacement.owner = this;
            components[components.IndexOf(old)] = replacement;
            transformComponent = replacement;
            if (!ReferenceEquals(old.parentTransform, null))
            {
                List<Transform> siblings = old.parentTransform.children;
                siblings[siblings.IndexOf(old)] = replacement;
            }
            foreach (Transform child in replacement.children)
            {
                child.parentTransform = replacement;
            }
            old.destroyed = true;
        }

        internal Component GetComponentRaw(Type type)
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponentRaw(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return GetComponentRaw(type);
        }

        public T[] GetComponents<T>()
        {
            return components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            return components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();
        }

        internal IEnumerable<GameObject> SelfAndDescendants(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                yield break;
            }
            yield return this;
            foreach (Transform child in transformComponent.children.ToArray())
            {
                foreach (GameObject go in child.gameObject.SelfAndDescendants(includeInactive))
                {
                    yield return go;
                }
            }
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        }

        public Component GetComponentInChildren(Type type)
        {
            return GetComponentInChildren(type, false);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (GameObject go in SelfAndDescendants(includeInactive))
            {
                Component c = go.GetComponentRaw(type);
                if (!ReferenceEquals(c, null))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return SelfAndDescendants(includeInactive).SelectMany(go => go.GetComponents<T>()).ToArray();
        }

        public Component[] GetComponentsInChildren(Type type)
        {
            return GetComponentsInChildren(type, false);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            return SelfAndDescendants(includeInactive).SelectMany(go => go.GetComponents(type)).ToArray();
        }

        public T GetComponentInParent<T>()
        {
            return (T)(object)GetComponentInParent(typeof(T));
        }

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = transformComponent; !ReferenceEquals(t, null); t = t.parentTransform)
            {
                if (t.gameObject.activeInHierarchy)
                {
                    Component c = t.gameObject.GetComponentRaw(type);
                    if (!ReferenceEquals(c, null))
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        // ---- finding ----

        public static GameObject Find(string name)
        {
            if (name == null)
            {
                return null;
            }
            if (name.Contains("/"))
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string first = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject root in Lifecycle.LiveGameObjects())
                {
                    if (root.activeInHierarchy && ReferenceEquals(root.transformComponent.parentTransform, null) && root.name == first)
                    {
                        Transform found = slash < 0 ? root.transformComponent : root.transformComponent.Find(path.Substring(slash + 1));
                        if (!ReferenceEquals(found, null) && found.gameObject.activeInHierarchy)
                        {
                            return found.gameObject;
                        }
                    }
                }
                return null;
            }
            foreach (GameObject go in Lifecycle.LiveGameObjects())
            {
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }
    }
}
