using System;
using System.Collections.Generic;
using strange.extensions.injector.api;
using BravoNor.Engine.Utilities;

namespace BravoNor.Engine {
  /// <summary>
  /// Pools instances by their concrete type, one Pool per type. An instance handed back gets its
  /// HandleReturnToPool before it goes into the pool, since the pool itself resets nothing.
  /// </summary>
  public class InstanceManager {
    readonly Dictionary<Type, Pool<object>> Pools = new Dictionary<Type, Pool<object>>();
    readonly IInjector Injector;

    /// <summary>
    /// Without an injector given, the manager makes a private one of its own.
    /// </summary>
    public InstanceManager() : this(InjectorUtil.CreateInjector()) {
    }

    public InstanceManager(IInjector injector) {
      Injector = injector;
    }

    public T Acquire<T>(bool useInjection = true) where T : class {
      return (T)Acquire(typeof(T), useInjection);
    }

    /// <summary>
    /// A reused instance may come back from another client; it was reset when it was returned.
    /// </summary>
    public object Acquire(Type type, bool useInjection = true) {
      return GetPool(type).Acquire(useInjection);
    }

    public void Return(Poolable instance) {
      if (instance == null) {
        throw new NullReferenceException();
      }
      instance.HandleReturnToPool(this);
      GetPool(instance.GetType()).Return(instance);
    }

    Pool<object> GetPool(Type type) {
      Pool<object> pool;
      if (!Pools.TryGetValue(type, out pool)) {
        pool = new Pool<object>(Activator.CreateInstance, type, Injector);
        Pools[type] = pool;
      }
      return pool;
    }
  }
}
