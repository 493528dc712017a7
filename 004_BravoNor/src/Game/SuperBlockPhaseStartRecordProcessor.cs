/*
 * Handles the start of a Superblock phase by queuing its animations and deciding whether the
 * player gets to act. The queue receives, in order, a finish-block animation, the superpower draw
 * animation, the play-now-or-later prompt when one is shown, and the sub-turn state change. After
 * that, either a queued action keeps the card automatically or PlaySuperblockPhaseStartSignal is
 * dispatched at once. The prompt and the auto-end choice both use ShouldAutoEnd, so when auto-end
 * is on, a local player with nothing playable sees no prompt and the card is kept for them.
 */
using BravoNor.Engine.Records;
using strange.extensions.injector.api;
using Assets.Scripts.Game;
using BravoNor.Core.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
    public class SuperBlockPhaseStartRecordProcessor
    {
        [Inject]
        public PlaySuperblockPhaseStartSignal PlaySuperblockPhaseStartSignal { private get; set; }

        [Inject]
        public KeepSuperblockCardSignal KeepSuperblockCardSignal { private get; set; }

        [Inject]
        public PlayCache PlayCache { private get; set; }

        [Inject]
        public GameModel GameModel { private get; set; }

        [Inject]
        public GameConfig GameConfig { private get; set; }

        [Inject]
        public EffectAnimationQueue EffectAnimationQueue { private get; set; }

        [Inject]
        public EffectAnimationFactory EffectAnimationFactory { private get; set; }

        [Inject]
        public DrawSuperpowerAnimationFactory SuperpowerAnimationFactory { private get; set; }

        [Inject]
        public EntityViewMapper ViewMapper { private get; set; }

        public void ProcessPlaySuperblockPhaseStartRecord(PlaySuperblockPhaseStartRecord record)
        {
            // The draw step runs before the phase step, so the phase animations and the auto-keep
            // action queue after the draw.
            AddDrawAnimation(record);
            AddPhaseAnimations(record);
        }

        private void AddPhaseAnimations(EffectRecord record)
        {
            bool isLocal = IsRecordForLocalPlayer(record);
            // TargetId decides whose phase it is; anyone other than the local player is treated as
            // the opponent.
            SubTurn newSubTurnState = isLocal ? SubTurn.LocalSuperblockPhase : SubTurn.OpponentSuperblockPhase;

            AddStartSubTurnStateAnimation(newSubTurnState);
            StartOrSkipSuperBlockPhase(isLocal);
        }

        private void AddDrawAnimation(PlaySuperblockPhaseStartRecord record)
        {
            // get view objects.
            HandView handView = ViewMapper.GetViewObject<HandView>(record.HandId);
            SuperblockHandView superblockHand = handView.GetSuperblockHand();

            // create animation for draw card
            RegularDrawSuperpowerAnimation drawCardAnimation = SuperpowerAnimationFactory.Create(superblockHand, record.CardId);

            // Create animation for Finish Block
            AddFinishBlockAnimation(record.TargetId);

            // Add these new animations to the queue
            AddAnimationsForBlock(record.TargetId, drawCardAnimation, superblockHand);
        }

        private void StartOrSkipSuperBlockPhase(bool isLocal)
        {
            if (ShouldAutoEnd(isLocal))
            {
                ExecuteActionEffectAnimation executeActionAnimation = EffectAnimationFactory.CreateEffectAnimation<ExecuteActionEffectAnimation>();
                // Dispatched only when the queue reaches this step, with empty gesture data; a
                // listening SuggestedActionListener records this as the action not taken.
                executeActionAnimation.Action = () => { KeepSuperblockCardSignal.Dispatch(new EntityGestureData()); };
                EffectAnimationQueue.AddAnimation(executeActionAnimation);
            }
            else
            {
                // Dispatched immediately, not through the animation queue.
                PlaySuperblockPhaseStartSignal.Dispatch();
            }
        }

        private bool IsRecordForLocalPlayer(EffectRecord record)
        {
            return GameModel.IsLocalPlayer(record.TargetId);
        }

        private void AddStartSubTurnStateAnimation(SubTurn newPhase)
        {
            StartSubTurnStateAnimation newAnimation = EffectAnimationFactory.CreateEffectAnimation<StartSubTurnStateAnimation>();
            newAnimation.NewTurnState = newPhase;
            EffectAnimationQueue.AddAnimation(newAnimation);
        }

        private bool ShouldAutoEnd(bool isLocal)
        {
            bool shouldAutoEnd = GameConfig.GamePaceConfig.ShouldAutoEndSuperBlockPhase;
            // All three must hold: the pace config allows it, the phase is local, and PlayCache
            // has no playable card.
            return shouldAutoEnd && isLocal && !PlayCache.HasPlayableCards();
        }

        private void AddFinishBlockAnimation(int playerId)
        {
            FinishBlockAnimation finishBlockAnimation = EffectAnimationFactory.CreateEffectAnimation<FinishBlockAnimation>();
            finishBlockAnimation.PlayerId = playerId;
            EffectAnimationQueue.AddAnimation(finishBlockAnimation);
        }

        private void AddAnimationsForBlock(int playerId, RegularDrawSuperpowerAnimation drawCardAnimation, SuperblockHandView superblockHandView)
        {
            bool isLocal = GameModel.IsLocalPlayer(playerId);
            bool shouldAutoEnd = ShouldAutoEnd(isLocal);
            // Only a local player who still has a choice is prompted; the opponent's draw and an
            // auto-ended draw get no tooltip or prompt.
            bool showPeekPrompt = (isLocal && !shouldAutoEnd);
            if (showPeekPrompt)
            {
                drawCardAnimation.SetToolTip(superblockHandView.GetToolTip());
            }

            EffectAnimationQueue.AddAnimation(drawCardAnimation);

            if (showPeekPrompt)
            {
                AddPlayNowOrLaterAnimation(superblockHandView);
            }
        }

        private void AddPlayNowOrLaterAnimation(SuperblockHandView superblockHandView)
        {
            // The prompt's text object comes from the Superblock hand's message bubble config.
            GameObject nowOrLaterPrefab = superblockHandView.GetMessageBubbleConfig().PlayNowOrLater;
            PlayOrKeepEffectAnimation playNowOrLaterAnimation = EffectAnimationFactory.CreateEffectAnimation<PlayOrKeepEffectAnimation>();
            playNowOrLaterAnimation.TextObject = nowOrLaterPrefab;

            EffectAnimationQueue.AddAnimation(playNowOrLaterAnimation);
        }
    }
}
