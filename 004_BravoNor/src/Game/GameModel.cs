namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Per-match client model: which engine player entities are the local player and the
    /// opponent.
    /// </summary>
    public class GameModel
    {
        public int LocalPlayerId { get; set; }

        public int OpponentPlayerId { get; set; }
    }
}
