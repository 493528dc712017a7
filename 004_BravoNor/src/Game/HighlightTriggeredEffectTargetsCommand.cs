/*
 * Highlights the source and the legal targets of the triggered effect waiting for a target choice,
 * in the two triggered-effect target-selection input states. The effect is read from the top of
 * the effect collection; its source gets a source highlight, each target found by the
 * TargetEntityFinder gets a signal, and the source id is sent to show the target tooltip hint.
 * Move-card effects aimed at lanes are shown as playable locations for the selected card rather
 * than as plain targets.
 */
using BravoNor.Application;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Core.Utilities;

namespace BravoNor.Game
{
    public class HighlightTriggeredEffectTargetsCommand : HeroesCommand
    {
        [Inject]
        public GameInputState GameInputState { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        [Inject]
        public TargetEntityFinder Finder { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EntityModel EntityModel { private get; set; }

        [Inject]
        public EntityUtils EntityUtils { private get; set; }

        [Inject]
        public TargetSelectionModel TargetSelectionModel { private get; set; }

        [Inject]
        public ValidTargetSignalDispatcher ValidTargetSignalDispatcher { private get; set; }

        [Inject]
        public ValidLocationSignalDispatcher ValidLocationSignalDispatcher { private get; set; }

        [Inject]
        public EntityBecameEffectSourceSignal EntityBecameEffectSourceSignal { private get; set; }

        [Inject]
        public ActivateTargetToolTipHintSignal ActivateTargetToolTipHintSignal { private get; set; }

        public override void Execute()
        {
            if (GameInputState == GameInputState.SelectTriggeredEffectPrimaryTarget
                || GameInputState == GameInputState.SelectTriggeredEffectSecondaryTarget)
            {
                // The lights and the tooltip both use this one peeked effect, so they describe the
                // same effect.
                var blockingEffect = GetActionableChooseTargetBlockingEffect();
                ActivateLightsForChooseTargetEffect(blockingEffect);
                ActivateTargetToolTipHint(blockingEffect);
            }
        }

        private ChooseTargetBlockingEffect GetActionableChooseTargetBlockingEffect()
        {
            // Peek reads the top effect without removing it, leaving it queued for the choice; the
            // as cast yields null when that top effect is not a choose-target effect.
            var blockingEffect = Effects.Peek() as ChooseTargetBlockingEffect;
            return blockingEffect;
        }

        private void ActivateLightsForChooseTargetEffect(ChooseTargetBlockingEffect blockingEffect)
        {
            ActivateLightForSource(blockingEffect.SourceId);
            var effectEntity = EntityModel.GetEntityById(blockingEffect.EffectEntityId);
            PoolableList<int> validTargets = Finder.FindValidTargetsFromEffect(blockingEffect);
            foreach (int targetId in validTargets)
            {
                ActivateLightForTarget(targetId, blockingEffect.SourceId, effectEntity);
            }

            // The pooled list of valid targets is returned once all signals are sent.
            Instances.Return(validTargets);
        }

        private void ActivateTargetToolTipHint(ChooseTargetBlockingEffect blockingEffect)
        {
            int sourceEntityId = blockingEffect.SourceId;
            ActivateTargetToolTipHintSignal.Dispatch(sourceEntityId);
        }

        private void ActivateLightForSource(int sourceEntityId)
        {
            EntityBecameEffectSourceSignal.Dispatch(sourceEntityId);
        }

        private void ActivateLightForTarget(int targetEntityId, int sourceEntityId, Entity effectEntity)
        {
            // When the effect entity has a MoveCardToLanesEffectDescriptor and the target is a
            // lane, the location signal uses the card from TargetSelectionModel instead of the
            // effect's source.
            bool effectIsMoveCard = effectEntity.HasComponent<MoveCardToLanesEffectDescriptor>();

            if (effectIsMoveCard && EntityUtils.IsLane(targetEntityId))
            {
                int cardId = TargetSelectionModel.CardId;
                ValidLocationSignalDispatcher.SendBecamePlayableLocationSignal(cardId, targetEntityId);
            }
            else
            {
                ValidTargetSignalDispatcher.SendValidTargetSignal(sourceEntityId, targetEntityId);
            }
        }
    }
}
