/*
 * Lets an effect entity intercept a DamageEffect and replace it with its own effects. Candidate
 * effect entities come from Finder. They are narrowed to those still in the model that have valid
 * primary targets, and the first one after sorting is chosen. The original damage is then recorded
 * as zero damage and cancelled. The chosen entity's effects are created and queued after the
 * current group, with an optional RedirectAbilityStartEffect in front. The query context, lists
 * and trigger data are all pooled from Instances and returned before the handler exits.
 */
using System.Collections.Generic;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems {
    public class DamageEffectRedirectorSystem : EffectSystem {
        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EntityModel EntityModel { private get; set; }

        [Inject]
        public EffectCreator EffectCreator { private get; set; }

        [Inject]
        public EffectEntityByIdSorter EffectEntityByIdSorter { private get; set; }

        [Inject]
        public TargetEntityFinder TargetFinder { private get; set; }

        [Inject]
        public TriggeredEffectTargetScoper TargetScoper { private get; set; }

        [Inject]
        public TriggeredEffectTargetChooser TargetChooser { private get; set; }

        [Inject]
        public EffectCollection EffectCollection { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public GameStateUtils GameStateUtils { private get; set; }

        public EffectEntityFinder Finder { get; set; }

        public void RegisterEffectHandlers (EffectRouter router) {
            router.RegisterForEffect<DamageEffect>(ProcessEffect);
        }

        public void ProcessEffect (DamageEffect redirectedEffect) {
            var context = redirectedEffect.ToEntityQueryContext(Instances);
            var effectEntities = Finder.AcquireEffectEntityList(context);
            var replacementEffectEntity = SelectReplacementEffectEntity(
                effectEntities,
                redirectedEffect.TargetId,
                context);
            // The candidate list can go back to the pool right away, because the chosen entity was
            // already fetched from the model by id.
            Instances.Return(effectEntities);

            // With no candidate, the damage effect proceeds unchanged; only the pooled context has
            // to be returned.
            if (replacementEffectEntity == null) {
                Instances.Return(context);
                return;
            }

            var contextData =
                replacementEffectEntity.AddComponent<DamageEffectRedirectorContext>();
            // The chosen entity keeps a copy of the original damage effect's data for its own
            // effects to read.
            contextData.FromOriginalEffect(redirectedEffect);

            var healthComponent = EntityModel
                .GetComponentByEntityId<Health>(redirectedEffect.TargetId);
            var preDamageHealth = healthComponent.CalculateHealth();
            // The redirected hit still appears in history, as zero damage taken at the target's
            // current health.
            DamageRecorder.RecordDamage(History, redirectedEffect, 0, preDamageHealth);
            redirectedEffect.Cancel();

            // Checking candidates overwrote the context's self id with each entity in turn, so it
            // is reset to the chosen entity before effects are created.
            context.SetSelfIdFromEffectEntity(replacementEffectEntity);
            var createdEffects = EffectCreator
                .CreateEffects(replacementEffectEntity, context);

            if (ShouldAddRedirectAbilityStart(createdEffects)) {
                var redirectAbilityStart = CreateRedirectAbilityStartEffect(
                    replacementEffectEntity);
                redirectAbilityStart.OriginalSourceId = redirectedEffect.SourceId;
                // Inserting at index 0 makes the start effect run before the created effects, and
                // it carries the original damage source.
                createdEffects.Insert(0, redirectAbilityStart);
            }

            // Runs after the insertion, so the start effect also gets the shared context.
            CopyContextData(createdEffects, context);
            EffectCollection.AddAfterCurrentGroup(createdEffects);

            Instances.Return(createdEffects);
            Instances.Return(context);
        }

        private static void CopyContextData(
            IList<Effect> createdEffects,
            EntityQueryContext context) {
            for (var i = 0; i < createdEffects.Count; ++i) {
                createdEffects[i].Context.CopyFrom(context);
            }
        }

        /// <summary>
        /// Returns false when nothing was created, or when any created effect is in its
        /// choose-target phase.
        /// </summary>
        private bool ShouldAddRedirectAbilityStart(ICollection<Effect> createdEffects) {
            foreach (var createdEffect in createdEffects) {
                if (GameStateUtils.IsEffectChooseTargetPhase(createdEffect)) {
                    return false;
                }
            }

            return createdEffects.Count > 0;
        }

        /// <summary>
        /// Candidate targets pass through finder, scoper and chooser in turn. The entity qualifies
        /// only if at least one target survives all three.
        /// </summary>
        private bool EffectEntityHasValidTargets(
            Entity effectEntity,
            EntityQueryContext context) {
            context.SetSelfIdFromEffectEntity(effectEntity);
            var validTargets = TargetFinder.FindValidPrimaryTargets(effectEntity, context);
            var filter = effectEntity.GetComponent<PrimaryTargetFilter>();
            TargetScoper.FilterTargets(filter, validTargets);
            TargetChooser.ChooseTargets(filter, validTargets);
            var hasValidTargets = validTargets.Count > 0;

            Instances.Return(validTargets);
            return hasValidTargets;
        }

        private Entity SelectReplacementEffectEntity(
            IEnumerable<Entity> effectEntities,
            int originalTargetId,
            EntityQueryContext context) {
            var effectEntitiesAvailableToTrigger =
                Instances.Acquire<PoolableList<TriggerData>>();

            foreach (var effectEntity in effectEntities) {
                // Entity ids that the model no longer holds are skipped before their targets are
                // checked.
                if (EntityModel.EntityExists(effectEntity.Id) &&
                    EffectEntityHasValidTargets(effectEntity, context)) {
                    var triggerData = Instances.Acquire<TriggerData>();
                    triggerData.EffectEntityId = effectEntity.Id;
                    triggerData.OriginalTargetId = originalTargetId;
                    effectEntitiesAvailableToTrigger.Add(triggerData);
                }
            }

            if (effectEntitiesAvailableToTrigger.Count == 0) {
                Instances.Return(effectEntitiesAvailableToTrigger);
                return null;
            }

            // After sorting with EffectEntityByIdSorter, the first entry wins. With one candidate,
            // that candidate is chosen.
            effectEntitiesAvailableToTrigger.Sort(EffectEntityByIdSorter);
            var selectedEffectEntity =
                EntityModel
                    .GetEntityById(effectEntitiesAvailableToTrigger[0].EffectEntityId);

            // Each pooled TriggerData is returned one by one before the list that held them.
            foreach (var data in effectEntitiesAvailableToTrigger) {
                Instances.Return(data);
            }

            Instances.Return(effectEntitiesAvailableToTrigger);
            return selectedEffectEntity;
        }

        private RedirectAbilityStartEffect CreateRedirectAbilityStartEffect(
            Entity effectEntity) {
            return (RedirectAbilityStartEffect) EffectCreator
                .CreateAbilityStartEffect(effectEntity.Id);
        }
    }
}
