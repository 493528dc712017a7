/*
 * Drives an AI player's play when the game blocks on an effect. It schedules a coroutine that
 * starts the injected PlayerBehaviorRunner for this player and steps it once per coroutine step
 * until it reports completion. It then clears the busy flag and schedules a game-state-updated
 * dispatch. While that flag is set, further blocking effects are ignored.
 */
using System.Collections;
using BravoNor.Common;
using BravoNor.Core.Services;
using BravoNor.Engine.Effects;

namespace BravoNor.Game
{
    public class AiPlayerBehavior : PlayerBehavior
    {
        [Inject]
        public PlayerBehaviorRunner PlayerBehaviorRunner { private get; set; }

        [Inject]
        public GameStateUpdatedSignal GameStateUpdatedSignal { private get; set; }

        [Inject]
        public AsyncScheduler Scheduler { private get; set; }

        [Inject]
        public MulliganChecker Checker { private get; set; }

        private readonly int PlayerId;
        
        private bool IsSimulatingPlay;
        
        public AiPlayerBehavior(int playerId)
        {
            PlayerId = playerId;
        }

        public void RespondToBlockingEffect(BravoNor.Engine.Effect blockingEffect)
        {
            if (IsSimulatingPlay)
                return;

            // A mulligan blocking effect triggers a play only when the checker says this player
            // may still mulligan; any other effect schedules the coroutine whenever no play is
            // running.
            MulliganPhaseBlockingEffect blockingEffectMulligan = blockingEffect as MulliganPhaseBlockingEffect;
            if (blockingEffectMulligan != null)
            {
                if (!Checker.CanPlayerMulligan(PlayerId))
                {
                    return;
                }
            }

            Scheduler.ScheduleCoroutine(MainThreadCoroutine());
        }

        virtual protected IEnumerator MainThreadCoroutine()
        {
            StartPlay();

            // We need to give the game some time to start its ai coroutine so that the blocking effect logic works correctly.
            yield return null;

            // UpdatePlay returns true once the play is done; each false result waits one more
            // step.
            while (!PlayerBehaviorRunner.UpdatePlay())
            {
                yield return null;
            }

            FinishPlay();
        }

        private void StartPlay()
        {
            IsSimulatingPlay = true;
            PlayerBehaviorRunner.StartPlay(PlayerId);
        }

        private void FinishPlay()
        {
            IsSimulatingPlay = false;
            Scheduler.ScheduleAction(GameStateUpdatedSignal.Dispatch);
        }
    }
}
