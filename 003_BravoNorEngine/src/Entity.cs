/*
 * A pooled entity is an id plus at most one component per type key. Components are acquired from
 * and returned to the entity's own InstanceManager, which must be set before components are added
 * or removed. Lookup uses the exact type key. GetAssignableComponent, GetComponents and
 * HasAnyComponents instead scan for components that can be treated as a given type. Returning the
 * entity to the pool also returns its components, and deep copy acquires fresh components and
 * copies each one.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Engine {
  public class Entity : Poolable, DeepCopyable {
    public const int INVALID_ID = -1;
    public readonly Dictionary<Type, Component> ComponentMap = new Dictionary<Type, Component>();

    internal InstanceManager InstanceManager;
    public virtual int Id { get; set; }

    public Entity() { }

    public Entity(InstanceManager instanceManager) {
      InstanceManager = instanceManager;
    }

    public void SetInstanceManager(InstanceManager im) {
      InstanceManager = im;
    }

    public T AddComponent<T>() where T : class, Component {
      return (T)AddComponent(typeof(T));
    }

    public void AddComponent(Type type, Component component) {
      // Dictionary.Add throws ArgumentException on a duplicate key instead of
      // MultipleComponentsException. The given instance will still be returned to the pool later
      // with the others.
      ComponentMap.Add(type, component);
    }

    public Component AddComponent(Type type) {
      if (HasComponent(type)) {
        throw new MultipleComponentsException();
      }
      // Acquired without injection. A type that does not implement Component gives null here,
      // which leads to TypeMismatchException.
      var result = InstanceManager.Acquire(type, false) as Component;
      if (result == null) {
        throw TypeMismatchException.GetInstance(typeof(Component), type);
      }
      ComponentMap[type] = result;
      return result;
    }
    
    public virtual bool HasComponent<T>() {
      return HasComponent(typeof(T));
    }

    public virtual bool HasComponent(Type type) {
      return ComponentMap.ContainsKey(type);
    }

    public T GetComponent<T>() where T : class, Component {
      return GetComponent(typeof(T)) as T;
    }

    public T GetOrAddComponent<T>() where T : class, Component {
      T result = GetComponent<T>();
      if (result == null) {
        result = AddComponent<T>();
      }
      return result;
    }

    public Component GetOrAddComponent(Type type) {
      return GetComponent(type) ?? AddComponent(type);
    }
    
    public Component GetComponent(Type type) {
      ComponentMap.TryGetValue(type, out var component);
      return component;
    }

    /// <summary>
    /// Gets a component which can be cast to and object of type T;
    /// </summary>
    /// <typeparam name="T">The type for which to search.</typeparam>
    /// <returns>The component if it exists; otherwise null.</returns>
    public T GetAssignableComponent<T>() where T : class {
      // Dictionary order is not guaranteed, so when several components match, which one is
      // returned is not defined.
      foreach (Component component in ComponentMap.Values) {
        if ((component as T) != null) {
          return component as T;
        }
      }
      return default(T);
    }

    public T RemoveComponent<T>() where T : class, Component {
      return RemoveComponent(typeof(T)) as T;
    }

    /// <summary>
    /// An absent type returns null and leaves the pool untouched. A returned component is already
    /// back in the pool, so callers must not keep using it.
    /// </summary>
    public Component RemoveComponent(Type type) {
      var component = GetComponent(type);
      ComponentMap.Remove(type);
      if (component != null) {
        InstanceManager.Return(component);
      }
      return component;
    }

    public void HandleReturnToPool(InstanceManager instanceManager) {
      // Uses the entity's own manager, not the parameter.
      foreach (Component component in ComponentMap.Values) {
        InstanceManager.Return(component);
      }
      ComponentMap.Clear();
    }

    public PoolableList<Component> GetComponents<T>() {
      // The list comes from the pool without injection, and the caller owns it.
      PoolableList<Component> result = InstanceManager.Acquire<PoolableList<Component>>(false);

      foreach (Component c in ComponentMap.Values) {
        if (c is T) {
          result.Add(c);
        }
      }
      return result;
    }

    public bool HasAnyComponents<T>() {
      foreach (Component c in ComponentMap.Values) {
        if (c is T) {
          return true;
        }
      }
      return false;
    }

    public void DeepCopyFrom(object source, InstanceManager instanceManager) {
      Entity entity = (Entity)source;
      Id = entity.Id;

      foreach (KeyValuePair<Type, Component> pair in entity.ComponentMap) {
        // Each component is a new pooled instance of the key type. An existing component of that
        // type throws MultipleComponentsException, so the target entity should start out empty.
        AddComponent(pair.Key).DeepCopyFrom(pair.Value, instanceManager);
      }
    }
  }
}
