/*
 * Sends each effect to the processors listed for its exact runtime type, in registration order.
 * Catch-all processors are appended to every existing per-type list and copied into lists created
 * later. A catch-all registered before a type's list exists therefore runs ahead of that type's
 * own handlers, and one registered afterwards runs behind them.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Engine {
  public class EffectRouter {
    private readonly Dictionary<Type, List<EffectProcessor>> EffectProcessorMap = new Dictionary<Type, List<EffectProcessor>>();
    private readonly List<EffectProcessor> AllEffectProcessorList = new List<EffectProcessor>();
    public virtual void ProcessEffect(Effect effect) {
      // Matching uses GetType, so a handler registered for a base type does not fire for
      // subclasses. An effect type with no registrations gets a new list holding only the
      // catch-all processors.
      foreach (var processor in GetEffectProcessors(effect.GetType())) {
        processor.ProcessEffect(effect);
      }
    }

    public virtual void RegisterForEffect<T>(Action<T> handler) where T : Effect {
      GetEffectProcessors(typeof(T)).Add(new EffectHandler<T>(handler));
    }

    public virtual void RegisterForAllEffects(Action<Effect> handler) {
      EffectHandler<Effect> handlerWrapper = new EffectHandler<Effect>(handler);
      RegisterForAllEffects(handlerWrapper);
    }

    /// <summary>
    /// Handlers must not register while a dispatch is enumerating the same list.
    /// </summary>
    public virtual void RegisterForAllEffects(EffectProcessor processor) {
      AllEffectProcessorList.Add(processor);

      foreach (List<EffectProcessor> processorsForGivenType in EffectProcessorMap.Values) {
        processorsForGivenType.Add(processor);
      }
    }

    private List<EffectProcessor> GetEffectProcessors(Type effectType) {
      EffectProcessorMap.TryGetValue(effectType, out var processors);
      if (processors == null) {
        processors = new List<EffectProcessor>();
        processors.AddRange(AllEffectProcessorList);
        EffectProcessorMap[effectType] = processors;
      }
      return processors;
    }

    class EffectHandler<T> : EffectProcessor where T : Effect {
      private readonly Action<T> Handler;

      public EffectHandler(Action<T> handler) {
        Handler = handler;
      }

      public void ProcessEffect(Effect effect) {
        // Cancelled effects are skipped here. Processors passed directly to RegisterForAllEffects
        // get no such check.
        if (!effect.IsCancelled()) {
          Handler((T)effect);
        }
      }
    }
  }
}
