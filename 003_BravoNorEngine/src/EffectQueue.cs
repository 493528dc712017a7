/*
 * Orders effects into numbered groups and releases them one at a time. New groups go to the back
 * of the main list. Effects added to the current group wait in one side list, and effects added
 * after the current group wait in another. Shift inserts the waiting effects directly behind the
 * front effect just before removing it, and it inserts the group responses only when the front is
 * the last effect of its group. The queue can also deep-copy another queue into pooled effects,
 * and Reset returns every held effect to the pool.
 */
using sgf = strange.extensions.signal.impl;
using System;
using System.Collections.Generic;

namespace BravoNor.Engine {
  public class EffectQueue : EffectCollection, DeepCopyable {
    readonly List<Effect> Effects = new List<Effect>();
    /// <summary>
    /// Held until the next Shift and then placed right after the front effect, so these run before
    /// the rest of the queue.
    /// </summary>
    readonly List<Effect> ResponseEffects = new List<Effect>();
    /// <summary>
    /// Held until a Shift in which the front effect ends its group, and then placed right after
    /// that effect.
    /// </summary>
    readonly List<Effect> GroupResponseEffects = new List<Effect>();

    /// <summary>
    /// The group of the front effect after the last shift. It stays 0 until a shift leaves effects
    /// behind.
    /// </summary>
    int CurrentGroupId;
    /// <summary>
    /// The id given to the next new group. Only Reset lowers it.
    /// </summary>
    int NextGroupId;

    [Inject]
    public InstanceManager InstanceManager { private get; set; }
    
    public virtual void AddGroup(params Effect[] effects) {
      PushEffectsToList(effects, Effects, NextGroupId);
      ++NextGroupId;
    }

    public virtual void AddGroup(IEnumerable<Effect> effects) {
      PushEffectsToList(effects, Effects, NextGroupId);
      NextGroupId++;
    }

    /// <summary>
    /// These effects get a fresh group id, so ShiftWillChangeGroup treats them as a group of their
    /// own once they are merged.
    /// </summary>
    public virtual void AddAfterCurrentGroup(params Effect[] effects) {
      PushEffectsToList(effects, GroupResponseEffects, NextGroupId);
      ++NextGroupId;
    }

    public virtual void AddAfterCurrentGroup(IEnumerable<Effect> effects) {
      PushEffectsToList(effects, GroupResponseEffects, NextGroupId);
      NextGroupId++;
    }

    /// <summary>
    /// Uses CurrentGroupId, which only DoShift updates, so before the first shift these effects
    /// join group 0.
    /// </summary>
    public virtual void AddToCurrentGroup(params Effect[] effects) {
      PushEffectsToList(effects, ResponseEffects, CurrentGroupId);
    }

    public virtual void AddToCurrentGroup(IEnumerable<Effect> effects) {
      PushEffectsToList(effects, ResponseEffects, CurrentGroupId);
    }

    /// <summary>
    /// Skips the side lists and puts the effect at the front under a new group id, so Peek returns
    /// it next.
    /// </summary>
    public void InterruptQueue(Effect effect) {
      effect.EffectGroupId = NextGroupId++;
      Effects.Insert(0, effect);
    }

    public virtual Effect Peek() {
      if (!HasNext()) {
        return null;
      }
      return Effects[0];
    }

    /// <summary>
    /// Example: main list [A(g0), B(g1)], ResponseEffects [R(g0)], GroupResponseEffects [G(g2)].
    /// Merging the responses gives [A, R, B]. A and R share g0, so G waits, and A is returned with
    /// CurrentGroupId 0. On the next Shift, R(g0) is followed by B(g1), so G is inserted to give
    /// [R, G, B], R is returned, and CurrentGroupId becomes 2. An empty main list returns null and
    /// leaves the side lists untouched.
    /// </summary>
    public virtual Effect Shift() {
      if (!HasNext()) {
        return null;
      }
      // Responses are merged first so that, when they share the front effect's group, the group
      // check sees them and holds back the group responses.
      MergeResponseEffects();
      MergeGroupResponseEffects();
      return DoShift();
    }

    public virtual bool HasNext() {
      // Only the main list counts here, so effects still waiting in the side lists are not
      // reported. IsEmpty checks all three lists.
      return Effects.Count > 0;
    }

    public virtual bool ShiftWillChangeGroup() {
      // With zero or one effect left this returns true, so shifting the last effect always
      // releases the group responses.
      return Effects.Count > 1 ? Effects[0].EffectGroupId != Effects[1].EffectGroupId : true;
    }

    void PushEffectsToList(IEnumerable<Effect> effects, IList<Effect> effectList, int groupId) {
      // A null element inside the sequence throws after the elements before it have already been
      // added.
      if (effects == null) { throw new ArgumentNullException("effects"); }
      foreach (var effect in effects) {
        PushEffectToList(effect, groupId, effectList);
      }
    }

    void PushEffectToList(Effect effect, int groupId, IList<Effect> effectList) {
      if (effect == null) { throw new ArgumentNullException("effect"); }
      effectList.Add(effect);
      // Overwrites any group id the effect already had.
      effect.EffectGroupId = groupId;
    }

    void MergeGroupResponseEffects() {
      if (ShiftWillChangeGroup()) {
        // InsertRange keeps the added order and places the batch right after the front effect,
        // which DoShift is about to remove.
        Effects.InsertRange(1, GroupResponseEffects);
        GroupResponseEffects.Clear();
      }
    }

    void MergeResponseEffects() {
      Effects.InsertRange(1, ResponseEffects);
      ResponseEffects.Clear();
    }

    Effect DoShift() {
      var effect = Effects[0];
      Effects.RemoveAt(0);
      // When the last effect is shifted out, CurrentGroupId keeps its old value.
      if (Effects.Count > 0) {
        CurrentGroupId = Effects[0].EffectGroupId;
      }
      return effect;
    }
    
    /// <summary>
    /// Appends to the existing lists rather than replacing them. Each copy is acquired from the
    /// pool by the source effect's runtime type, with injection.
    /// </summary>
    public void DeepCopyFrom(object source, InstanceManager instanceManager) {
      EffectQueue otherQueue = (EffectQueue)source;
      CurrentGroupId = otherQueue.CurrentGroupId;
      NextGroupId = otherQueue.NextGroupId;

      foreach (Effect otherEffect in otherQueue.Effects) {
        Effect effect = (Effect)instanceManager.Acquire(otherEffect.GetType(), true);
        effect.DeepCopyFrom(otherEffect, instanceManager);
        Effects.Add(effect);
      }
      foreach (Effect otherEffect in otherQueue.ResponseEffects) {
        Effect effect = (Effect)instanceManager.Acquire(otherEffect.GetType(), true);
        effect.DeepCopyFrom(otherEffect, instanceManager);
        ResponseEffects.Add(effect);
      }
      foreach (Effect otherEffect in otherQueue.GroupResponseEffects) {
        Effect effect = (Effect)instanceManager.Acquire(otherEffect.GetType(), true);
        effect.DeepCopyFrom(otherEffect, instanceManager);
        GroupResponseEffects.Add(effect);
      }
    }

    /// <summary>
    /// Every held effect goes back to the pool through the injected InstanceManager before the
    /// lists are cleared, and group numbering restarts at 0.
    /// </summary>
    public void Reset() {
      // return Effects and event effects to InstanceManager
      foreach (var effect in Effects) {
        InstanceManager.Return(effect);
      }
      foreach (var effect in ResponseEffects) {
        InstanceManager.Return(effect);
      }
      foreach (var effect in GroupResponseEffects) {
        InstanceManager.Return(effect);
      }

      Effects.Clear();
      ResponseEffects.Clear();
      GroupResponseEffects.Clear();

      CurrentGroupId = 0;
      NextGroupId = 0;
    }

    public bool IsEmpty() {
      return Effects.Count == 0 && ResponseEffects.Count == 0 && GroupResponseEffects.Count == 0;
    }

    /// <summary>
    /// Gets the current group id of the effect list.
    /// The current group id is the group of the effect at the front of the list after the last shift.
    /// </summary>
    /// <seealso cref="AddToCurrentGroup(BravoNor.Engine.Effect[])"/>
    /// <seealso cref="AddAfterCurrentGroup(BravoNor.Engine.Effect[])"/>
    /// <returns>The current group id of the effect list.</returns>
    public int GetCurrentGroupId() {
      return CurrentGroupId;
    }

    /// <summary>
    /// Gets the id that will be used when an effect group is added to the effect list.
    /// </summary>
    /// <seealso cref="AddGroup(BravoNor.Engine.Effect[])"/>
    /// <seealso cref="AddAfterCurrentGroup(BravoNor.Engine.Effect[])"/>
    /// <returns>The next new group id.</returns>
    public int GetNextGroupId() {
      return NextGroupId;
    }
  }
}
