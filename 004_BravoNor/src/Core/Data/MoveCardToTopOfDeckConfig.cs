using BravoNor.Engine;

namespace BravoNor.Core.Data
{
    /// <summary>
    /// Puts a card on top of a player's deck on a turn (tutorial decks).
    /// </summary>
    public class MoveCardToTopOfDeckConfig : GameEventConfig
    {
        public int CardGuid;
        public FactionType PlayerFaction;
        public int TurnNumber;
    }
}
