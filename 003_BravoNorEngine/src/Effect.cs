/*
 * Defines the integer key/value payload that effects carry and the abstract pooled effect built on
 * it. The effect holds source, target and related entity ids, each -1 when unset, along with a
 * cancel flag, data and a context. Subclasses decide how an effect resolves. Returning an effect
 * to the pool restores its defaults, DeepCopyFrom clones another effect, and ToEntityQueryContext
 * copies its ids and data into a pooled query context.
 */
using System.Collections.Generic;

namespace BravoNor.Engine {
  public class EffectData : Dictionary<int, int> {
    public int GetValue(int key) {
      // TryGetValue leaves the out value at its default, so a missing key reads as 0, the same as
      // a stored 0.
      TryGetValue(key, out var value);
      return value;
    }

    public void SetValue(int key, int value) {
      // The indexer adds a new key or overwrites an existing one, where Add would throw on a
      // duplicate key.
      this[key] = value;
    }

    public void CopyFrom(EffectData data) {
      // Clearing first ensures that keys absent from the source do not survive the copy.
      Clear();
      foreach (var pair in data) {
        Add(pair.Key, pair.Value);
      }
    }
  }

  public abstract class Effect : Resolvable, Poolable, DeepCopyable {
    public readonly EffectData Data = new EffectData();
    public readonly EffectContext Context = new EffectContext();
    public int SortingIndex;
    public int SourceId = -1;
    public int TargetId = -1;
    public int EffectEntityId = -1;
    public int SecondaryTargetId = -1;
    public int AdditionalTargetSourceId = -1;
    public int EffectGroupId = -1;
    public bool RequiresTargetValidation = true;
    bool Cancelled;

    public abstract void Resolve();

    public abstract bool IsResolved();

    public void Cancel() {
      Cancelled = true;
    }

    public bool IsCancelled() {
      return Cancelled;
    }

    public virtual EntityQueryContext ToEntityQueryContext(InstanceManager instances) {
      // The context may be a reused pooled instance. Only the source id, target id and data are
      // set here, and SelfId keeps whatever value the pool gave it.
      EntityQueryContext entityQueryContext = instances.Acquire<EntityQueryContext>(true);
      entityQueryContext.SourceId = SourceId;
      entityQueryContext.TargetId = TargetId;
      entityQueryContext.EffectData.CopyFrom(Data);
      return entityQueryContext;
    }
    public virtual void HandleReturnToPool(InstanceManager instanceManager) {
      // Restores the field defaults so that a reacquired effect starts out looking new.
      SourceId = -1;
      TargetId = -1;
      EffectEntityId = -1;
      SecondaryTargetId = -1;
      AdditionalTargetSourceId = -1;
      EffectGroupId = -1;
      Cancelled = false;
      RequiresTargetValidation = true;
      Data.Clear();
      Context.Reset();
    }
    
    public virtual void DeepCopyFrom(object source, InstanceManager instanceManager) {
      // The cast throws InvalidCastException if the source is not an Effect.
      Effect otherEffect = (Effect)source;
      SourceId = otherEffect.SourceId;
      TargetId = otherEffect.TargetId;
      EffectEntityId = otherEffect.EffectEntityId;
      EffectGroupId = otherEffect.EffectGroupId;
      SecondaryTargetId = otherEffect.SecondaryTargetId;
      AdditionalTargetSourceId = otherEffect.AdditionalTargetSourceId;
      Cancelled = otherEffect.Cancelled;
      Data.CopyFrom(otherEffect.Data);
      Context.CopyFrom(otherEffect.Context);
      RequiresTargetValidation = otherEffect.RequiresTargetValidation;
    }
  }
}
