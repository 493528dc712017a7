using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Data
{
    /// <summary>
    /// One side of a node: the engine's player parameters and the deck and hero it plays.
    /// </summary>
    public class PlayerConfig
    {
        public PlayerParameters Parameters;
        public string DeckId;
        public string HeroId;
        public HeroSelectionMode HeroSelection;
    }
}
