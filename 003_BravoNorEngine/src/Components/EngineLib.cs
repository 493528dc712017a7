/*
 * Declares the card-engine components and the shared enums and interfaces they use. Most
 * components here implement Poolable and DeepCopyable: HandleReturnToPool puts fields back to
 * their starting values so a reused instance starts clean, and DeepCopyFrom casts the source to
 * its own type and copies it field by field. Nested pooled objects are owned by their container:
 * IntModifier objects inside ModifiableInt and the EntityQuery inside TargetEntityFilter are
 * acquired from the InstanceManager when copied and handed back through Return when reset or
 * removed. Descriptor components turn into effects by acquiring an effect instance from the
 * InstanceManager and copying their settings into it.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Engine.Components {
    /// <summary>
    /// Holds a list of tag strings whose list object lives as long as the pooled instance.
    /// </summary>
    public class Tags : Component, Poolable, DeepCopyable {
        public void HandleReturnToPool(InstanceManager instanceManager) {
            // Clearing keeps the same list object, so the next owner of this pooled instance
            // starts with no tags.
            TagList.Clear();
        }

        /// <summary>
        /// Appends the source tags instead of replacing them, so the copy matches the source only
        /// if this list starts empty, as it does after HandleReturnToPool; for example, existing
        /// ["a"] plus source ["b"] gives ["a","b"].
        /// </summary>
        public void DeepCopyFrom(object source, InstanceManager instanceManager) {
            List<string> tagList = ((Tags)source).TagList;
            TagList.AddRange(tagList);
        }

        /// <summary>
        /// The field is readonly, so only the contents change; the reference stays fixed for the
        /// life of the instance.
        /// </summary>
        public readonly List<string> TagList = new List<string>();
    }
}
namespace BravoNor.Engine.Components {
    public class TargetLaneEntityFilter : EntityFilter, Condition, Component, Poolable, DeepCopyable {
    }
}
namespace BravoNor.Engine.Components {
    public class TargetsCardAndLaneComponent : MarkerComponent, TargetDescriptor {
        /// <summary>
        /// Holds no data; each call hands back a newly acquired ChooseTargetBlockingEffect, the
        /// same result TargetedEffectComponent produces.
        /// </summary>
        public Effect ToTargetEffect(InstanceManager instances) {
            return instances.Acquire<BravoNor.Engine.Effects.ChooseTargetBlockingEffect>(true);
        }
    }
}
namespace BravoNor.Engine.Components {
    /// <summary>
    /// Tracks a list of integers in PotentialKillers and clears it through Reset.
    /// </summary>
    public class LethalDamageList : Component, Poolable, DeepCopyable {
        /// <summary>
        /// Does nothing when the entity lacks this component; otherwise empties PotentialKillers,
        /// so the entity keeps the component but has no entries in it.
        /// </summary>
        public static void StripLethality(Entity revivedEntity) {
            LethalDamageList component = revivedEntity.GetComponent<LethalDamageList>();
            if (component != null) {
                component.Reset();
            }
        }

        /// <summary>
        /// Uses the same Reset as StripLethality, so returning to the pool and stripping clear
        /// exactly the same state.
        /// </summary>
        public void HandleReturnToPool(InstanceManager instanceManager) {
            Reset();
        }

        public void Reset() {
            PotentialKillers.Clear();
        }

        /// <summary>
        /// Appends like Tags.DeepCopyFrom, so the list must start empty for the copy to equal the
        /// source.
        /// </summary>
        public void DeepCopyFrom(object source, InstanceManager instanceManager) {
            PotentialKillers.AddRange(((LethalDamageList)source).PotentialKillers);
        }

        public readonly List<int> PotentialKillers = new List<int>();
    }
}
namespace BravoNor.Engine.Components {
    public class TimedTurns : MarkerComponent {
    }
}
namespace BravoNor.Engine.Components {
    /// <summary>
    /// Stores a Subset string that ToEffect passes on to a TransformIntoCardFromSubsetEffect.
    /// </summary>
    public class TransformIntoCardFromSubsetEffectDescriptor : EffectDescriptor, Component, Poolable, DeepCopyable {
        public string Subset;

        public void HandleReturnToPool(InstanceManager instanceManager) {
            Subset = null;
        }

        /// <summary>
        /// Ignores effectEntity; the acquired effect gets this component's Subset, passed through
        /// unchanged even when it is null.
        /// </summary>
        public Effect ToEffect(InstanceManager instances, Entity effectEntity) {
            BravoNor.Engine.Effects.TransformIntoCardFromSubsetEffect transformIntoCardFromSubsetEffect = instances.Acquire<BravoNor.Engine.Effects.TransformIntoCardFromSubsetEffect>(true);
            transformIntoCardFromSubsetEffect.Subset = Subset;
            return transformIntoCardFromSubsetEffect;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager) {
            // Copying the string reference is enough, because strings are immutable and cannot
            // change under either owner.
            Subset = ((TransformIntoCardFromSubsetEffectDescriptor)source).Subset;
        }
    }
}
namespace BravoNor.Engine.Components {
    public class Triggered : MarkerComponent {
    }
}
namespace BravoNor.Engine.Components {
    public class TriggeredThisGame : MarkerComponent {
    }
}
namespace BravoNor.Engine.Components {
    public class TriggeredThisTurn : MarkerComponent {
    }
}
namespace BravoNor.Engine.Components {
    public class Truestrike : GrantableAbility {
    }
}
namespace BravoNor.Engine.Components {
    public class TurnInterruptTimer : MarkerComponent {
    }
}
namespace BravoNor.Engine.Components {
    public class TurnIntoGravestoneEffectDescriptor : MarkerComponent, EffectDescriptor, Component, Poolable, DeepCopyable {
        /// <summary>
        /// Neither this component nor effectEntity supplies data; the result is a plain acquired
        /// TurnIntoGravestoneEffect.
        /// </summary>
        public Effect ToEffect(InstanceManager instances, Entity effectEntity) {
            return instances.Acquire<BravoNor.Engine.Effects.TurnIntoGravestoneEffect>(true);
        }
    }
}
namespace BravoNor.Engine.Components {
    public class TurnStartTrigger : MarkerComponent, Trigger {
    }
}
namespace BravoNor.Engine.Components {
    /// <summary>
    /// Holds a single plain integer count, which is reset to 0 on return to the pool.
    /// </summary>
    public class SunCoins : Component, Poolable, DeepCopyable {
        public int Count;

        public void HandleReturnToPool(InstanceManager instanceManager) {
            Count = 0;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager) {
            Count = ((SunCoins)source).Count;
        }
    }
}
namespace BravoNor.Engine.Components {
    public class SunCost : Component, Poolable, DeepCopyable {
        public global::BravoNor.Engine.Components.Data.ModifiableInt SunCostValue = new global::BravoNor.Engine.Components.Data.ModifiableInt();

        public const int SUNCOST_FLOOR = 0;

        /// <summary>
        /// Zeroes the base value and hands every modifier back to the pool, while keeping the same
        /// ModifiableInt object for reuse.
        /// </summary>
        public void HandleReturnToPool(InstanceManager instanceManager) {
            SunCostValue.BaseValue = 0;
            SunCostValue.ReturnModifiersToPool(instanceManager);
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager) {
            // ModifiableInt.DeepCopyFrom discards existing modifiers before copying, so unlike
            // Tags this copy is exact even on a used instance.
            SunCostValue.DeepCopyFrom(((SunCost)source).SunCostValue, instanceManager);
        }
    }
}
namespace BravoNor.Engine.Components {
    /// <summary>
    /// Pairs a modifiable Amount with a plain AmountUsed integer; both are reset and copied
    /// together.
    /// </summary>
    public class SunCounter : Component, Poolable, DeepCopyable {
        public readonly global::BravoNor.Engine.Components.Data.ModifiableInt Amount = new global::BravoNor.Engine.Components.Data.ModifiableInt();

        public const int SUN_FLOOR = 0;

        public const string TURN_COUNT_GROUP_ID = "turn";

        public int AmountUsed;

        public void HandleReturnToPool(InstanceManager instanceManager) {
            AmountUsed = 0;
            Amount.BaseValue = 0;
            // Modifiers are returned rather than just cleared so their pooled IntModifier objects
            // can be reused.
            Amount.ReturnModifiersToPool(instanceManager);
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager) {
            AmountUsed = ((SunCounter)source).AmountUsed;
            // AmountUsed is a value copy; Amount gets fresh modifier instances, so the two
            // counters share no objects.
            Amount.DeepCopyFrom(((SunCounter)source).Amount, instanceManager);
        }
    }
}
namespace BravoNor.Engine.Components {
    [System.Serializable]
    public class SuperBlockTableEntry {
        public int RngWeight;
        public int ChargeAmount;

        public SuperBlockTableEntry Clone() {
            return new SuperBlockTableEntry {
                RngWeight = RngWeight,
                ChargeAmount = ChargeAmount
            };
        }
    }
}
namespace BravoNor.Engine.Components {
    [System.Serializable]
    public class SuperBlockTable {
        /// <summary>
        /// Entries are kept in insertion order; AddEntry appends to the end.
        /// </summary>
        public List<SuperBlockTableEntry> TableEntries = new List<SuperBlockTableEntry>();

        /// <summary>
        /// Clones each entry into a new table, so editing the copy never touches the original; an
        /// empty table clones to an empty table.
        /// </summary>
        public SuperBlockTable Clone() {
            SuperBlockTable superBlockTable = new SuperBlockTable();
            using (List<SuperBlockTableEntry>.Enumerator enumerator = TableEntries.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    SuperBlockTableEntry current = enumerator.Current;
                    superBlockTable.TableEntries.Add(current.Clone());
                }
            }
            return superBlockTable;
        }

        /// <summary>
        /// The value given as probability is stored unchanged as RngWeight; no range check is done,
        /// so zero or negative values are kept as given.
        /// </summary>
        public void AddEntry(int probability, int chargeAmount) {
            TableEntries.Add(new SuperBlockTableEntry {
                RngWeight = probability,
                ChargeAmount = chargeAmount
            });
        }
    }
}
namespace BravoNor.Engine.Components {
    /// <summary>
    /// Holds a SuperBlockTable reference plus three integer fields, all cleared on return to the
    /// pool.
    /// </summary>
    public class SuperBlocker : Component, Poolable, DeepCopyable {
        public SuperBlockTable SuperBlockTable;

        public int HealthThreshold;

        public int MeterValue;

        public int MeterMax;

        public const int MIN_VALUE = 0;

        public void HandleReturnToPool(InstanceManager instanceManager) {
            SuperBlockTable = null;
            HealthThreshold = 0;
            MeterValue = 0;
            MeterMax = 0;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager) {
            // Clone is called on the source table, so the source must have a non-null
            // SuperBlockTable; a source that was reset by HandleReturnToPool has null there and
            // causes a NullReferenceException. Cloning gives this blocker its own table.
            SuperBlockTable = ((SuperBlocker)source).SuperBlockTable.Clone();
            HealthThreshold = ((SuperBlocker)source).HealthThreshold;
            MeterValue = ((SuperBlocker)source).MeterValue;
            MeterMax = ((SuperBlocker)source).MeterMax;
        }
    }
}
namespace BravoNor.Engine.Components {
    public class Superpower : MarkerComponent {
    }
}
namespace BravoNor.Engine.Components {
    public class SuperpowerPool : Component, Poolable, DeepCopyable {
        /// <summary>
        /// Resets to false on return to the pool and is copied by value.
        /// </summary>
        public bool ShuffleAtStartOfGame;

        public void HandleReturnToPool(InstanceManager instanceManager) {
            ShuffleAtStartOfGame = false;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager) {
            ShuffleAtStartOfGame = ((SuperpowerPool)source).ShuffleAtStartOfGame;
        }
    }
}
namespace BravoNor.Engine.Components {
    public class SuperpowerPoolAssociation : Component, Poolable, DeepCopyable {
        /// <summary>
        /// Starts at -1 and is reset to -1, so -1 stands for no associated pool entity;
        /// Targets.GetFirstTarget uses the same value when there is no target.
        /// </summary>
        public int SuperpowerPoolEntityId = -1;

        public void HandleReturnToPool(InstanceManager instanceManager) {
            SuperpowerPoolEntityId = -1;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager) {
            SuperpowerPoolEntityId = ((SuperpowerPoolAssociation)source).SuperpowerPoolEntityId;
        }
    }
}
namespace BravoNor.Engine.Components {
    public class SuperpowerPoolElement : MarkerComponent {
    }
}
namespace BravoNor.Engine.Components {
    public class Surprise : MarkerComponent {
    }
}
namespace BravoNor.Engine.Components {
    public class TargetedEffectComponent : MarkerComponent, TargetDescriptor {
        /// <summary>
        /// Behaves the same as TargetsCardAndLaneComponent: it holds no state and returns a newly
        /// acquired ChooseTargetBlockingEffect.
        /// </summary>
        public Effect ToTargetEffect(InstanceManager instances) {
            return instances.Acquire<BravoNor.Engine.Effects.ChooseTargetBlockingEffect>(true);
        }
    }
}
namespace BravoNor.Engine.Components {
    /// <summary>
    /// Adds targeting settings on top of EntityFilter; both overrides call the base version first
    /// so the inherited filter state is reset or copied too.
    /// </summary>
    public class TargetEntityFilter : EntityFilter {
        public TargetSelectionType SelectionType;

        public int NumTargets;

        public TargetScopeType TargetScopeType;

        public TargetScopeSortValue TargetScopeSortValue;

        public TargetScopeSortMethod TargetScopeSortMethod;

        public AdditionalTargetType AdditionalTargetType;

        /// <summary>
        /// This query is owned by the filter: it is returned to the pool on reset and replaced by a
        /// fresh copy on deep copy.
        /// </summary>
        public EntityQuery AdditionalTargetQuery;

        public override void HandleReturnToPool(InstanceManager instanceManager) {
            base.HandleReturnToPool(instanceManager);
            // Each value set here is the first member of its enum, so after a reset the fields
            // equal a freshly created instance's defaults, apart from the base state.
            SelectionType = TargetSelectionType.All;
            NumTargets = 0;
            TargetScopeType = TargetScopeType.All;
            TargetScopeSortValue = TargetScopeSortValue.None;
            TargetScopeSortMethod = TargetScopeSortMethod.None;
            AdditionalTargetType = AdditionalTargetType.None;
            ReturnAdditionalTargetQuery(instanceManager);
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager) {
            base.DeepCopyFrom(source, instanceManager);
            SelectionType = ((TargetEntityFilter)source).SelectionType;
            NumTargets = ((TargetEntityFilter)source).NumTargets;
            TargetScopeType = ((TargetEntityFilter)source).TargetScopeType;
            TargetScopeSortValue = ((TargetEntityFilter)source).TargetScopeSortValue;
            TargetScopeSortMethod = ((TargetEntityFilter)source).TargetScopeSortMethod;
            AdditionalTargetType = ((TargetEntityFilter)source).AdditionalTargetType;
            CopyAdditionalTargetQuery(source, instanceManager);
        }

        /// <summary>
        /// Nulling the field after Return means a second reset cannot return the same query to the
        /// pool twice.
        /// </summary>
        private void ReturnAdditionalTargetQuery(InstanceManager instanceManager) {
            if (AdditionalTargetQuery != null) {
                instanceManager.Return(AdditionalTargetQuery);
                AdditionalTargetQuery = null;
            }
        }

        /// <summary>
        /// Acquires an instance of the source query's runtime type, not just EntityQuery, so a
        /// derived query type survives the copy. The field ends up null when the source has no
        /// query.
        /// </summary>
        private void CopyAdditionalTargetQuery(object source, InstanceManager instanceManager) {
            AdditionalTargetQuery = null;
            if (((TargetEntityFilter)source).AdditionalTargetQuery != null) {
                EntityQuery entityQuery = (EntityQuery)instanceManager.Acquire(((TargetEntityFilter)source).AdditionalTargetQuery.GetType(), true);
                entityQuery.DeepCopyFrom(((TargetEntityFilter)source).AdditionalTargetQuery, instanceManager);
                AdditionalTargetQuery = entityQuery;
            }
        }
    }
}
namespace BravoNor.Engine.Components {
    /// <summary>
    /// Adds no members; it exists as a separate type from SecondaryTargetFilter while behaving
    /// identically.
    /// </summary>
    public class PrimaryTargetFilter : TargetEntityFilter {
    }
}
namespace BravoNor.Engine.Components {
    public class SecondaryTargetFilter : TargetEntityFilter {
    }
}
namespace BravoNor.Engine.Components {
    /// <summary>
    /// Holds a list of target entity ids plus an OrderInLane value.
    /// </summary>
    public class Targets : Component, Poolable, DeepCopyable {
        public readonly List<int> TargetEntityIds = new List<int>();

        public int OrderInLane;

        /// <summary>
        /// Appends without checking, so duplicate ids and earlier contents are kept.
        /// </summary>
        public void AddTargets(IEnumerable<int> targetIds) {
            TargetEntityIds.AddRange(targetIds);
        }

        public void HandleReturnToPool(InstanceManager instanceManager) {
            TargetEntityIds.Clear();
            OrderInLane = 0;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager) {
            // Clears before copying, so the result matches the source even on an instance that is
            // already in use.
            TargetEntityIds.Clear();
            TargetEntityIds.AddRange(((Targets)source).TargetEntityIds);
            OrderInLane = ((Targets)source).OrderInLane;
        }

        /// <summary>
        /// Returns -1 when the list is empty; for example, ids [7, 3] give 7 and [] gives -1.
        /// </summary>
        public int GetFirstTarget() {
            if (TargetEntityIds.Count <= 0) {
                return -1;
            }
            return TargetEntityIds[0];
        }
    }
}
namespace BravoNor.Engine.Components {
    /// <summary>
    /// Adds no members; it is a separate type from SecondaryTargets with the same behavior.
    /// </summary>
    public class PrimaryTargets : Targets {
    }
}
namespace BravoNor.Engine.Components {
    public class SecondaryTargets : Targets {
    }
}
namespace BravoNor.Engine.Components {
    public class Teamup : MarkerComponent {
        /// <summary>
        /// Fixed at 2; nothing in this class reads it.
        /// </summary>
        public const int MAX_TEAMUP_CARDS_PER_LANE = 2;
    }
}
namespace BravoNor.Engine.Components {
    public class TriggerSourceFilter : EntityFilter, Condition, Component, Poolable, DeepCopyable {
    }
}
namespace BravoNor.Engine.Components {
    public class TriggerTargetFilter : EntityFilter, Condition, Component, Poolable, DeepCopyable {
    }
}
namespace BravoNor.Engine.Components {
    public class TurnCounter : Component, Poolable, DeepCopyable {
        /// <summary>
        /// Holds a plain integer count, reset to 0 on return to the pool and copied by value.
        /// </summary>
        public int Count;

        public void HandleReturnToPool(InstanceManager instanceManager) {
            Count = 0;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager) {
            Count = ((TurnCounter)source).Count;
        }
    }
}
namespace BravoNor.Engine.Components {
    public class DamageImmunity : GrantableAbility {
    }
}
namespace BravoNor.Engine.Components {
    public class TurnTimer : Component, Poolable, DeepCopyable {
        /// <summary>
        /// Holds a long timestamp value; 0 is the reset value.
        /// </summary>
        public long StartTime;

        public void HandleReturnToPool(InstanceManager instanceManager) {
            StartTime = 0L;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager) {
            StartTime = ((TurnTimer)source).StartTime;
        }
    }
}
namespace BravoNor.Engine.Components {
    public class Unplayable : MarkerComponent {
    }
}
namespace BravoNor.Engine.Components {
    public class WaterTerrain : MarkerComponent, Terrain, Component, Poolable, DeepCopyable {
    }
}
namespace BravoNor.Engine.Components {
    public class Zombies : MarkerComponent, Faction, Component, Poolable, DeepCopyable {
    }
}
namespace BravoNor.Engine.Components.Data {
    /// <summary>
    /// Is not Poolable, so nothing here resets it; DeepCopyFrom appends the durations, so copying
    /// into a group that already has entries keeps the old ones.
    /// </summary>
    public class ModifiableCounterGroup : DeepCopyable {
        public bool IsPersistent;

        public readonly List<BravoNor.Engine.Effects.EffectDuration> Durations = new List<BravoNor.Engine.Effects.EffectDuration>();

        public void DeepCopyFrom(object source, InstanceManager instanceManager) {
            IsPersistent = ((ModifiableCounterGroup)source).IsPersistent;
            // Durations are enum values, so appending them copies the values and shares no
            // objects.
            Durations.AddRange(((ModifiableCounterGroup)source).Durations);
        }
    }
}
namespace BravoNor.Engine.Components.Data {
    /// <summary>
    /// Holds one pooled modifier: a group id, two amounts, a duration and an activation time.
    /// </summary>
    public class IntModifier : Poolable, DeepCopyable {
        public string GroupId;

        public int OriginalAmount;

        public int AdditiveAmount;

        public BravoNor.Engine.Effects.EffectDuration Duration;

        public ActivationTime ActivationTime;

        public void HandleReturnToPool(InstanceManager instanceManager) {
            GroupId = null;
            OriginalAmount = 0;
            AdditiveAmount = 0;
            // Permanent and Immediate are the first members of their enums, so a reset modifier
            // matches default values in every field.
            Duration = BravoNor.Engine.Effects.EffectDuration.Permanent;
            ActivationTime = ActivationTime.Immediate;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager) {
            IntModifier intModifier = (IntModifier)source;
            GroupId = intModifier.GroupId;
            OriginalAmount = intModifier.OriginalAmount;
            AdditiveAmount = intModifier.AdditiveAmount;
            Duration = intModifier.Duration;
            ActivationTime = intModifier.ActivationTime;
        }
    }
}
namespace BravoNor.Engine.Components.Data {
    /// <summary>
    /// Owns its IntModifier objects: they are returned to the pool when removed, when
    /// ReturnModifiersToPool runs, and before a deep copy. How the modifiers combine with BaseValue
    /// is not computed here.
    /// </summary>
    public class ModifiableInt : DeepCopyable {
        public int BaseValue;

        public readonly List<IntModifier> Modifiers = new List<IntModifier>();

        /// <summary>
        /// Returns every modifier and then clears the list, so no pooled modifier stays referenced
        /// after it has been handed back.
        /// </summary>
        public virtual void ReturnModifiersToPool(InstanceManager instanceManager) {
            for (int i = 0; i < Modifiers.Count; i++) {
                instanceManager.Return(Modifiers[i]);
            }
            Modifiers.Clear();
        }

        /// <summary>
        /// Ownership of the modifier passes to this object, because RemoveModifier and
        /// ReturnModifiersToPool will later return it to the pool.
        /// </summary>
        public virtual void AddModifier(IntModifier modifier) {
            Modifiers.Add(modifier);
        }

        /// <summary>
        /// The sequence must not be Modifiers itself, because RemoveModifier changes that list
        /// while it is being enumerated and the List enumerator throws. A list from
        /// FindExpiredModifiers is a separate collection and can be passed safely.
        /// </summary>
        public void RemoveModifiers(IEnumerable<IntModifier> modifiersToRemove, InstanceManager instances) {
            using (IEnumerator<IntModifier> enumerator = modifiersToRemove.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    IntModifier current = enumerator.Current;
                    RemoveModifier(current, instances);
                }
            }
        }

        /// <summary>
        /// The modifier is returned to the pool whether or not Remove found it, so only pass
        /// modifiers owned by this value.
        /// </summary>
        public void RemoveModifier(IntModifier modifier, InstanceManager instances) {
            Modifiers.Remove(modifier);
            instances.Return(modifier);
        }

        /// <summary>
        /// Collects the matching modifiers without removing them; the caller owns the acquired
        /// PoolableList, and the modifiers in it stay in Modifiers until they are removed, for
        /// example through RemoveModifiers.
        /// </summary>
        public PoolableList<IntModifier> FindExpiredModifiers(BravoNor.Engine.Utilities.IntModifierMatcher matcher, InstanceManager instances) {
            PoolableList<IntModifier> poolableList = instances.Acquire<PoolableList<IntModifier>>(false);
            using (List<IntModifier>.Enumerator enumerator = Modifiers.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    IntModifier modifier = enumerator.Current;
                    if (matcher.Matches(modifier)) {
                        poolableList.Add(modifier);
                    }
                }
            }
            return poolableList;
        }

        /// <summary>
        /// Makes every modifier Immediate; for example, a modifier set to NextTurn becomes
        /// Immediate, and Immediate ones stay as they are.
        /// </summary>
        public void ActivateAllModifiers() {
            for (int i = 0; i < Modifiers.Count; i++) {
                Modifiers[i].ActivationTime = ActivationTime.Immediate;
            }
        }

        /// <summary>
        /// Copies BaseValue, returns the current modifiers to the pool, then builds fresh copies.
        /// Returning first keeps old modifiers from being mixed in with the copied ones.
        /// </summary>
        public void DeepCopyFrom(object source, InstanceManager instanceManager) {
            ModifiableInt modifiableInt = (ModifiableInt)source;
            BaseValue = modifiableInt.BaseValue;
            ReturnModifiersToPool(instanceManager);
            CopyModifiers(modifiableInt, instanceManager);
        }

        private void CopyModifiers(ModifiableInt source, InstanceManager instances) {
            for (int i = 0; i < source.Modifiers.Count; i++) {
                CopyModifier(source.Modifiers[i], instances);
            }
        }

        /// <summary>
        /// Each copy is a newly acquired IntModifier, so source and target never share modifier
        /// objects and can be returned to the pool independently.
        /// </summary>
        private void CopyModifier(IntModifier modifier, InstanceManager instances) {
            IntModifier intModifier = instances.Acquire<IntModifier>(false);
            intModifier.DeepCopyFrom(modifier, instances);
            Modifiers.Add(intModifier);
        }
    }
}
namespace BravoNor.Engine {
    /// <summary>
    /// Members run from Verbose at 0 up to Error at 3, with Off last at 4.
    /// </summary>
    public enum ChannelLoggerLevel {
        Verbose,
        Debug,
        Warning,
        Error,
        Off
    }
    /// <summary>
    /// The source is typed as object; the implementations shown cast it to their own type, so
    /// passing a different type throws InvalidCastException.
    /// </summary>
    public interface DeepCopyable {
        void DeepCopyFrom(object source, InstanceManager instanceManager);
    }
    public interface EffectCollection : DeepCopyable {
        void AddGroup(IEnumerable<Effect> effects);
        void AddGroup(params Effect[] effects);
        void AddAfterCurrentGroup(IEnumerable<Effect> effects);
        void AddAfterCurrentGroup(params Effect[] effects);
        void AddToCurrentGroup(IEnumerable<Effect> effects);
        void AddToCurrentGroup(params Effect[] effects);
        void InterruptQueue(Effect effect);
        Effect Peek();
        Effect Shift();
        bool HasNext();
        bool ShiftWillChangeGroup();
        void Reset();
    }
    public interface EffectProcessor {
        void ProcessEffect(Effect effect);
    }
    public interface EffectSystem {
        void RegisterEffectHandlers(EffectRouter router);
    }
    /// <summary>
    /// Being both Poolable and DeepCopyable is what lets TargetEntityFilter acquire, copy and
    /// return its AdditionalTargetQuery.
    /// </summary>
    public interface EntityQuery : Poolable, DeepCopyable {
        bool Matches(Entity entity, EntityQueryContext context);
    }
    public enum FactionType {
        Plants,
        Zombies,
        All
    }
    public interface HealthCalculator {
        int CalculateHealth(Component healthComponent);
        int CalculateMaxHealth(Component healthComponent);
    }
    public interface Poolable {
        void HandleReturnToPool(InstanceManager instanceManager);
    }
    public enum PvpMode {
        None,
        Casual,
        Ranked,
        Challenge
    }
    public interface Record : Poolable {
        string ToDebugString();
        string ToDebugString(global::BravoNor.Engine.Utilities.EntityStringFormatter entityFormatter);
    }
    public interface Resolvable {
        void Resolve();
        bool IsResolved();
    }
    public interface Service {
        System.Action OnSuccess { get; set; }
        System.Action<ServiceFailure> OnFailure { get; set; }
        void Process(global::BravoNor.Engine.Dtos.Play play);
    }
    /// <summary>
    /// DidNotFail is the first member, so the default value of this enum means no failure.
    /// </summary>
    public enum ServiceFailure {
        DidNotFail,
        InvalidTarget,
        NotEnoughResources,
        IsNotFighter,
        HasNoTarget,
        IsNotALane,
        LaneIsFull,
        MustHaveTeamup,
        MustOnlyMulliganInitialCards,
        NullFailure,
        WrongPlayer,
        ServerOutOfSync,
        SocketError,
        GameAlreadyOver,
        CantEndTurn,
        NotMulliganPhase,
        NoBlockingEffect,
        IsNotAquatic,
        MissingSunCost,
        MissingPvpMessages,
        NotSuperblockPhase,
        NotPlayCardPhase,
        NotASuperblockCard,
        BurstHasNoEffects,
        CardNotInHand,
        UnplayableCard,
        CardNotPlayableDuringPhase,
        ResponseParsingError
    }
}
namespace BravoNor.Engine.Components {
    public enum AdditionalTargetType {
        None,
        Query
    }
    /// <summary>
    /// Each color is a distinct power of two, so colors combine with bitwise OR; for example,
    /// Kabloom | Solar is 0x11, which is 17.
    /// </summary>
    [System.Flags]
    public enum CardColor {
        Kabloom = 1,
        MegaGro = 2,
        Guardian = 4,
        Smarty = 8,
        Solar = 0x10,
        Brainy = 0x20,
        Hearty = 0x40,
        Sneaky = 0x80,
        Hungry = 0x100,
        Madcap = 0x200
    }
    public interface EffectDescriptor : Component, Poolable, DeepCopyable {
        Effect ToEffect(InstanceManager instances, Entity effectEntity);
    }
    /// <summary>
    /// The eight members here have the same names and order as the first eight of
    /// SpecialAbilityType, so they share the numeric values 0 to 7.
    /// </summary>
    public enum GrantableAbilityType {
        None,
        Unhurtable,
        Deadly,
        Frenzy,
        Truestrike,
        Strikethrough,
        Afterlife,
        MinHealth
    }
    public enum LaneOrder {
        /// <summary>
        /// Any is set to -1, which pushes Front to 0 and Back to 1.
        /// </summary>
        Any = -1,
        Front,
        Back
    }
    public enum LaneType {
        Highground,
        Grass,
        Water,
        None
    }
    public enum NamedTriggeredAbility {
        Unnamed,
        Ambush,
        Upgradeable
    }
    public enum QueryEntityConditionEvaluationType {
        All,
        Any
    }
    public enum RarityValue {
        R1,
        R2,
        R3,
        R4
    }
    public interface RemovableEffectDescriptor : EffectDescriptor, Component, Poolable, DeepCopyable {
        Effect ToRemovalEffect(InstanceManager instances, Entity effectEntity);
    }
    /// <summary>
    /// Extends the GrantableAbilityType list with Armor, Ambush and Savaged at values 8 to 10.
    /// </summary>
    public enum SpecialAbilityType {
        None,
        Unhurtable,
        Deadly,
        Frenzy,
        Truestrike,
        Strikethrough,
        Afterlife,
        MinHealth,
        Armor,
        Ambush,
        Savaged
    }
    public interface TargetDescriptor {
        Effect ToTargetEffect(InstanceManager instances);
    }
    public enum TargetScopeSortMethod {
        None,
        Lowest,
        Highest
    }
    public enum TargetScopeSortValue {
        None,
        Attack,
        Health
    }
    public enum TargetScopeType {
        All,
        Sorted
    }
    public enum TargetSelectionType {
        All,
        Manual,
        Random
    }
    public enum TargetStep {
        Primary,
        Secondary
    }
}
namespace BravoNor.Engine.Components.Data {
    /// <summary>
    /// Immediate is the first member and so the default; ModifiableInt.ActivateAllModifiers sets
    /// every modifier back to it.
    /// </summary>
    public enum ActivationTime {
        Immediate,
        NextTurn
    }
}
namespace BravoNor.Engine.Data {
    public enum DateConflictResolutionLogic {
        HighestValueInUtcTimestampFormat,
        LowestValueInUtcTimestampFormat,
        SetOnce
    }
    public enum DynamicTagType {
        HeroGamesPlayed,
        FeatureUnlockProgress,
        FeatureUnlockCompletion,
        PveProgressWins,
        PveProgressLosses,
        LinearQuestCompletions,
        FeatureUnlockDelay
    }
    public enum NamedDates {
        LastQuestCompleted,
        LastPvpGamePlayed,
        FirstQuestCompleted,
        Birth
    }
    public enum PlayerDataLevel {
        None,
        WorldWide
    }
    /// <summary>
    /// Members take implicit values from their position, so inserting or reordering a member
    /// changes the number of every member after it.
    /// </summary>
    [BravoNor.ExcludeFromCodeCoverage]
    public enum UserTag {
        PvEGamesCompletedAsPlants,
        PvEGamesCompletedAsZombies,
        PrologueNarrativeShown,
        PvEPlayerElo,
        StoreLandingScreenTutorialShown,
        StoreTutorialShown,
        ShowOldSplashScreen,
        LinearQuest1,
        LinearQuest2,
        LinearQuest3,
        LinearQuest4,
        LinearQuest5,
        LinearQuest6,
        LinearQuest7,
        LinearQuest8,
        LinearQuest9,
        LinearQuest10,
        LinearQuest11,
        LinearQuest12,
        LinearQuest13,
        LinearQuest14,
        LinearQuest15,
        LinearQuest16,
        LinearQuest17,
        LinearQuest18,
        LinearQuest19,
        LinearQuest20,
        LinearQuest21,
        LinearQuest22,
        LinearQuest23,
        LinearQuestMax,
        HasSeenPlantHqUnlock,
        HasSeenZombieHqUnlock,
        HasChosenSecondPlantHero,
        HasChosenThirdPlantHero,
        HasChosenFirstZombieHero,
        HasChosenSecondZombieHero,
        HasSeenTeamBuilderUnlock,
        HasSeenQuestsUnlock,
        HasSeenHeroSelectTutorial,
        HasSeenTeamBuilderUnlockedTutorial,
        HasSeenDeckSelectTutorial,
        HasSeenTeamBuilderTutorial,
        HasSeenZombieHqTutorial,
        HasSeenQuestsTutorial,
        TotalPlantPvEWins,
        TotalZombiePvEWins,
        DeckBuilderShowAll,
        TotalQuestCompletions,
        HasSeenTempStoreTutorial,
        LifetimePvpGames,
        HasBeenGivenTeamBuilderCards,
        HasSeenAutoBuildSuggestion,
        ReceivedCardPackKabloom,
        ReceivedCardPackMegaGro,
        ReceivedCardPackGuardian,
        ReceivedCardPackSmarty,
        ReceivedCardPackSolar,
        ReceivedCardPackBrainy,
        ReceivedCardPackHearty,
        ReceivedCardPackSneaky,
        ReceivedCardPackHungry,
        ReceivedCardPackMadCap,
        HasCompletedDeckbuilderFtue1,
        HasCompletedDeckbuilderFtue2,
        HasCompletedDeckbuilderFtue3,
        HasSeenAcquiredAllSilver,
        LinearQuestMigrations,
        CumulativeAiCompleted,
        CumulativeAiWon,
        CumulativePvEWon,
        CumulativePvELost,
        ProvisionalPeriodStartBattle,
        PlayedFirstBattlegroundBattle,
        ReceivedInitialInstallNote,
        TrackPlayedFlexibleHq,
        TrackWon,
        AttemptedBoosterPack,
        PurchasedBox,
        FirstBowlingCardSeen,
        FirstCarterCardSeen,
        FirstDivineCardSeen,
        FirstFuturePlantCardSeen,
        FirstImpCardSeen,
        FirstIndieVideoGameCardSeen,
        FirstInventorCardSeen,
        FirstJacobsCardSeen,
        FirstMintCardSeen,
        FirstPaintingAcronymCardSeen,
        FirstPlushCardSeen,
        FirstRoutineCardSeen,
        FirstScholarCardSeen,
        FirstSuitCardSeen,
        FirstObelisk,
        FirstSeal,
        TutorialReputationBooster,
        TutorialEnergyCap,
        TutorialFlipper
    }
}
namespace BravoNor.Engine.Dtos {
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public struct DeckResponseDto {
        public string Id;
        public List<int> Cards;
    }
}
namespace BravoNor.Engine.Dtos {
    public interface ISerializationPlatform {
        byte[] Serialize(object unserialized);
        T Deserialize<T>(byte[] bytes, T toFill);
    }
    public enum PlayType {
        None,
        EndTurn,
        PlayCard,
        Mulligan,
        EndMulligan,
        SelectTarget,
        SelectRandomTarget,
        Concede,
        StartGame,
        ForceEndTurn,
        KeepSuperBlock,
        PlaySuperBlock,
        HorribleFailure
    }
}
namespace BravoNor.Engine.Effects {
    public enum DeckPosition {
        Top,
        Bottom,
        Random
    }
    /// <summary>
    /// Permanent is the first member, which makes it both the default and the value IntModifier
    /// resets to.
    /// </summary>
    public enum EffectDuration {
        Permanent,
        EndOfTurn
    }
    public enum EffectValue {
        None,
        DamageAmount,
        HealAmount,
        AttackBuffAmount,
        HealthBuffAmount,
        TotalBuffAmount
    }
    public interface MessageEffect {
        Record ToRecord(InstanceManager instances);
    }
    public enum TargetingPhase {
        Primary,
        Secondary
    }
}
namespace BravoNor.Engine.Performance {
    public interface PerfTracker {
        void StartEvent(Type eventCategory, Type eventType, string eventLog);
        void EndEvent();
    }
}
namespace BravoNor.Engine.Queries {
    public enum StatComparisonOperator {
        Equal,
        LessOrEqual,
        GreaterOrEqual
    }
}
namespace BravoNor.Engine.Records {
    /// <summary>
    /// Values come from position, so adding a key anywhere but the end renumbers every key that
    /// follows it.
    /// </summary>
    public enum RecordKey {
        SourceId,
        TargetId,
        EffectEntityId,
        AbilityGroupId,
        TurnCount,
        ZoneIds,
        CardId,
        HandId,
        PlayerId,
        DamageAmount,
        HealthDelta,
        AbsoluteHealth,
        AttackDelta,
        BuffDuration,
        LaneId,
        AssetId,
        OrderInLane,
        OldLaneId,
        AmountIncremented,
        AvailableSun,
        IsFaceDown,
        BlocksRemaining,
        GrantableAbilityType,
        BlockMeterValue,
        DeckId,
        SunCostAmount,
        EffectGroupId,
        BlockerIds,
        TriggerType,
        ShowParticleEffect,
        WillKillHero,
        IsBlock,
        AttemptedAmountIncremented,
        OriginalSourceId
    }
}
