/*
 * Refreshes the playable highlight on every card in the local player's hand. In the five
 * card-selection input states it compares the hand against the play cache and dispatches a
 * playable or unplayable signal per card; in any other state it marks every hand card unplayable.
 */
using BravoNor.Application;
using BravoNor.Core.Utilities;
using BravoNor.Engine;

namespace BravoNor.Game
{
    public class HighlightPlayableCardsCommand : HeroesCommand
    {
        [Inject]
        public GameInputState GameInputState { private get; set; }

        [Inject]
        public EntityBecamePlayableSignal EntityBecamePlayableSignal { private get; set; }

        [Inject]
        public EntityBecameUnplayableSignal EntityBecameUnplayableSignal { private get; set; }

        [Inject]
        public PlayCache PlayCache { private get; set; }

        [Inject]
        public GameStateUtils GameStateUtils { private get; set; }

        [Inject]
        public GameModel GameModel { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        public override void Execute()
        {
            if (ShouldHighlightPlayableCards())
            {
                HighlightPlayableCards();
            }
            else
            {
                DeactivateCards();
            }
        }

        /// <summary>
        /// Covers choosing a card while inactive or active, choosing a play target, and choosing a
        /// superblock or its target; any other state clears the highlights.
        /// </summary>
        private bool ShouldHighlightPlayableCards()
        {
            return GameInputState == GameInputState.SelectCardToPlayInactive
                   || GameInputState == GameInputState.SelectCardToPlayActive
                   || GameInputState == GameInputState.SelectPlayCardTarget
                   || GameInputState == GameInputState.SelectPlaySuperblock
                   || GameInputState == GameInputState.SelectPlaySuperblockTarget;
        }

        private void HighlightPlayableCards()
        {
            var playableCardIdList = PlayCache.GetPlayableCards();
            var cardIdList = GameStateUtils.GetHandCardsForPlayer(GameModel.LocalPlayerId);
            // Cards absent from the cache get an explicit unplayable signal, so highlights from a
            // previous evaluation are cleared rather than left on.
            foreach (var cardId in cardIdList)
            {
                if (playableCardIdList.Contains(cardId))
                {
                    EntityBecamePlayableSignal.Dispatch(cardId);
                }
                else
                {
                    EntityBecameUnplayableSignal.Dispatch(cardId);
                }
            }

            // The hand list goes back to the instance pool once dispatching is done.
            Instances.Return(cardIdList);
        }

        private void DeactivateCards()
        {
            var cardIdList = GameStateUtils.GetHandCardsForPlayer(GameModel.LocalPlayerId);
            foreach (var cardId in cardIdList)
            {
                EntityBecameUnplayableSignal.Dispatch(cardId);
            }
        }
    }
}
