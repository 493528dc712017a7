/*
 * Either opens the surprise phase for local input or skips it by ending the turn. A skip queues
 * the end-turn dispatch as an animation, so it runs after the animations already queued instead of
 * immediately.
 */
using BravoNor.Core.Utilities;
using BravoNor.Application;
using BravoNor.Common;

namespace BravoNor.Game
{
    public class StartOrSkipZombieSurprisePhaseCommand : HeroesCommand
    {
        [Inject]
        public ZombieSurprisePhaseWantsInputSignal ZombieSurprisePhaseWantsInputSignal { private get; set; }

        [Inject]
        public GameModel GameModel { private get; set; }

        [Inject]
        public GameStateUtils GameStateUtils { private get; set; }

        [Inject]
        public EndTurnSignal EndTurnSignal { private get; set; }

        [Inject]
        public EffectAnimationFactory EffectAnimationFactory { private get; set; }

        [Inject]
        public EffectAnimationQueue EffectAnimationQueue { private get; set; }

        [Inject]
        public GameConfig GameConfig { private get; set; }

        public override void Execute()
        {
            if (ShouldSkip())
            {
                var action = EffectAnimationFactory.CreateEffectAnimation<ExecuteActionEffectAnimation>();
                action.Action = EndTurnSignal.Dispatch;
                EffectAnimationQueue.AddAnimation(action);
            }
            else
            {
                ZombieSurprisePhaseWantsInputSignal.Dispatch();
            }
        }

        private bool ShouldSkip()
        {
            bool isSkipEnabled = GameConfig.GamePaceConfig.ShouldAutoSkipSurprisePhase;

            // A skip needs the pace config to allow it, IsLocalPlayerPlants to be false and the
            // local player not to be AI. For example, such a player holding no playable card
            // skips, while one holding any playable card gets input.
            if (isSkipEnabled && !GameModel.IsLocalPlayerPlants() && !GameConfig.LocalPlayerIsAI)
            {
                return !GameStateUtils.HasPlayableCards(GameModel.LocalPlayerId);
            }

            return false;
        }
    }
}
