using System;
using System.Collections.Generic;

namespace BravoNor.Engine {
  /// <typeparam name="T">The abstract type of this pool.</typeparam>
  public class Pool<T> where T : class {
    /// <summary>
    /// Given InnerType on every creation, so one pool can make a concrete subtype of T.
    /// </summary>
    private readonly Func<Type, T> FactoryDelegate;
    private readonly Type InnerType;
    private readonly strange.extensions.injector.api.IInjector Injector;
    /// <summary>
    /// Counts only created instances; reused ones do not add to it, so the number can be lower than
    /// the real usage.
    /// </summary>
    private int NumInstancesInUse;
    private readonly Queue<T> ReturnedInstances = new Queue<T>();
    /// <summary>
    /// Used only on Acquire with injection; never cleared for instances taken without injection.
    /// </summary>
    private readonly HashSet<T> ReturnedInstancesNeedingReinjection = new HashSet<T>();

    #region public interface
    public Pool(Func<Type, T> factoryDelegate, strange.extensions.injector.api.IInjector injector) {
      FactoryDelegate = factoryDelegate;
      Injector = injector;
      // With no inner type, T itself is what the factory is asked for.
      InnerType = typeof(T); // Use abstract type as concrete type.
    }

    /// <param name="innerType">The delegate argument for instances yielded by the pool.</param>
    public Pool(Func<Type, T> factoryDelegate, Type innerType, strange.extensions.injector.api.IInjector injector) {
      FactoryDelegate = factoryDelegate;
      InnerType = innerType;
      Injector = injector;
    }

    /// <summary>
    /// Gets an instance of type <c>T</c> from the pool.
    /// This may yield an instance which has already been yielded to another client.
    /// </summary>
    /// <returns>An instance of type <c>T</c>, possibly previously yielded to a different client, and returned.</returns>
    public T Acquire(bool shouldInject = true) {
      T instance;
      if (ReturnedInstances.Count > 0) {
        // FIFO reuse. Returned objects are not reset here; Poolable cleanup is up to the caller.
        instance = ReturnedInstances.Dequeue();
        if (shouldInject && ReturnedInstancesNeedingReinjection.Contains(instance)) {
          ReturnedInstancesNeedingReinjection.Remove(instance);
          // Objects marked for reinjection are injected again only when the caller asks for
          // injection.
          Injector.Inject(instance);
        }
      } else {
        NumInstancesInUse++;
        instance = FactoryDelegate(InnerType);
        if (shouldInject) {
          Injector.Inject(instance);
        }
      }
      return instance;
    }

    /// <summary>
    /// Returns the given instance to the pool.
    /// </summary>
    /// <throws>NullReferenceException if a null instance is returned to the pool.</throws>
    /// <param name="instance">The instance to return to the pool.</param>
    public void Return(T instance) {
      if (instance == null) {
        throw new NullReferenceException();
      }
      // Clamped at zero, so returning more than were made does not go below 0.
      NumInstancesInUse = Math.Max(0, NumInstancesInUse - 1);
      // Nothing stops the same object being returned twice, which would let two callers get it.
      ReturnedInstances.Enqueue(instance);
    }
    #endregion

    #region test-only public methods
    // These are only to be used by the tests. Arguably a smell to have these public for testing only.
    public int GetNumberOfInstancesInUse() {
      return NumInstancesInUse;
    }

    // Pools must release all references to their pooled objects upon receipt of a MemoryWarningSignal.
    // This is done b reinjecting them, causing the injector to release all references to them.
    // We track this reinjection, mostly to simplify our tests.
    public void MarkReturnedPoolableForReinjection(T instance) {
      ReturnedInstancesNeedingReinjection.Add(instance);
    }
    #endregion
  }
}
