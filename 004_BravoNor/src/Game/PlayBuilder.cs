using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Plays from the pool, and their return.
    /// </summary>
    public class PlayBuilder
    {
        [Inject]
        public InstanceManager Instances { private get; set; }

        /// <summary>
        /// The play comes from the pool with one target, and should go back through ReturnToSender.
        /// </summary>
        public Play BuildFromParameters(int cardId, int playerId, int targetId)
        {
            Play play = Instances.Acquire<Play>();
            play.CardId = cardId;
            play.PlayerId = playerId;
            play.Targets.Add(targetId);
            return play;
        }

        public void ReturnToSender(Play play)
        {
            Instances.Return(play);
        }
    }
}
