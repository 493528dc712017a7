/*
 * Routes the front effect of a collection to its processors and, if it is then resolved, removes
 * it and returns it to the pool. The first unresolved effect ends the loop and stays at the front
 * for a later call.
 */
namespace BravoNor.Engine {
  public class EffectCollectionProcessor {
    [Inject]
    public InstanceManager Instances { private get; set; }

    [Inject]
    public EffectRouter EffectRouter { private get; set; }

    public virtual void ProcessEffects(EffectCollection effects) {
      while (effects.HasNext()) {
        Effect effect = effects.Peek();
        EffectRouter.ProcessEffect(effect);
        // This is checked after routing, so processors can resolve the effect during the call.
        if (!effect.IsResolved()) {
          break;
        } else {
          CompleteEffect(effects);
        }
      }
    }

    void CompleteEffect(EffectCollection effects) {
      // Shift also merges pending response effects in behind the removed effect, so they run next
      // in this same loop.
      var effect = effects.Shift();
      Instances.Return(effect);
    }
  }
}
