/*
 * Chooses which lane-became-playable signal to send for a target: the ally signal when the target
 * is allied with the local player, otherwise the opponent signal. Either signal carries only the
 * lane id.
 */
using BravoNor.Core.Utilities;

namespace BravoNor.Game
{
    public class ValidLocationSignalDispatcher
    {
        [Inject]
        public LaneBecamePlayableAllyLocationSignal AllyLocationSignal { private get; set; }

        [Inject]
        public LaneBecamePlayableOpponentLocationSignal OpponentLocationSignal { private get; set; }

        [Inject]
        public EntityUtils EntityUtils { private get; set; }

        [Inject]
        public GameModel GameModel { private get; set; }

        public virtual void SendBecamePlayableLocationSignal(int targetId, int laneId)
        {
            // Alliance is judged against the local player's id from the game model, not against
            // any acting source.
            var isTargetedCardFriendly = EntityUtils.AreAllies(GameModel.LocalPlayerId, targetId);
            if (isTargetedCardFriendly)
            {
                AllyLocationSignal.Dispatch(laneId);
            }
            else
            {
                OpponentLocationSignal.Dispatch(laneId);
            }
        }
    }
}
