/*
 * Bundles an automatic deck build's hero id, theme and deck data as one struct.
 */
using BravoNor.Core.Utilities;

namespace BravoNor.Game
{
    public struct AutoDeckBuilderResults
    {
        public string HeroId;
        public string Theme;
        public DeckData DeckData;
    }
}
