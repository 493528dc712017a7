/*
 * Handles a target-selection gesture while the top effect is a ChooseTargetBlockingEffect. It gets
 * that effect's valid targets and goes on only if the gestured entity is among them. It then marks
 * the gesture handled, retains itself, stores the chosen id in the target-selection model and
 * sends a SelectTarget play to the service. The command stays retained until the service reports
 * success or failure. Either outcome detaches both handlers and releases it, and success also
 * dispatches the game-state-updated signal.
 */
using BravoNor.Core.Services;
using BravoNor.Common;
using BravoNor.Core;
using BravoNor.Core.Data;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Utilities;
using UnityEngine;
using BravoNor.Application;

namespace BravoNor.Game
{
	public class SelectTargetCommand : HeroesCommand
	{
		[Inject]
		public EntityGestureData EntityGestureData { private get; set; }

		[Inject]
		public SelectTargetService SelectTargetService { private get; set; }

		[Inject]
		public GameStateUpdatedSignal GameStateUpdatedSignal { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        [Inject]
        public TargetEntityFinder Finder { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public GameModel GameModel { private get; set; }

        [Inject]
        public TargetSelectionModel TargetSelectionModel { private get; set; }

        public override void Execute()
        {
            // Peek leaves the effect in place. If the top effect is another type, the gesture is
            // left unhandled.
            var blockingEffect = GetActionableChooseTargetBlockingEffect();
            if (blockingEffect == null)
            {
                return;
            }

            var validTargets = GetValidTargetsForBlockingEffect(blockingEffect);
            // Membership is read before the pooled list goes back to the pool, since the list is
            // not used after Return.
            var invalidTarget = !validTargets.Contains(EntityGestureData.TargetEntity);
            Instances.Return(validTargets);
            if (invalidTarget)
            {
                return;
            }


            EntityGestureData.Handled = true;
            // Retain keeps the command alive across the service call; each result handler releases
            // it.
            Retain();

            // Handlers are attached before Process so that a result reported during the call is
            // still caught.
            SelectTargetService.OnSuccess += HandleServiceSuccess;
            SelectTargetService.OnFailure += HandleServiceFailure;

            TargetSelectionModel.CardId = EntityGestureData.TargetEntity;
            SelectTarget();
        }

        private void SelectTarget()
        {
            // The play comes from the instance pool and is returned right after Process, so it is
            // valid only for that call.
            var play = Instances.Acquire<Play>(true);
            play.Type = PlayType.SelectTarget;
            play.PlayerId = GameModel.LocalPlayerId;
            play.OrderInTargetLocation = EntityGestureData.OrderInTargetLocation;
            play.Targets.Add(EntityGestureData.TargetEntity);
            SelectTargetService.Process(play);
            Instances.Return(play);
        }

        private void HandleServiceFailure(ServiceFailure serviceFailure)
        {
            RemoveServiceHandlers();
            Release();
        }

        private void HandleServiceSuccess()
        {
            RemoveServiceHandlers();
            GameStateUpdatedSignal.Dispatch();
            Release();
        }

        /// <summary>
        /// Both handlers are detached on either outcome, so a later result from the shared service
        /// no longer reaches this command.
        /// </summary>
        private void RemoveServiceHandlers()
        {
            SelectTargetService.OnSuccess -= HandleServiceSuccess;
            SelectTargetService.OnFailure -= HandleServiceFailure;
        }

        private ChooseTargetBlockingEffect GetActionableChooseTargetBlockingEffect()
        {
            return Effects.Peek() as ChooseTargetBlockingEffect;
        }

        private PoolableList<int> GetValidTargetsForBlockingEffect(ChooseTargetBlockingEffect blockingEffect)
        {
            return Finder.FindValidTargetsFromEffect(blockingEffect);
        }
    }
}
