using BravoNor.Engine;
using strange.extensions.signal.impl;

namespace BravoNor.DeckEditor
{
    /// <summary>
    /// Opens the choice of a hero of the faction for a new deck.
    /// </summary>
    public class ShowSelectHeroForNewDeckScreenSignal : Signal<FactionType>
    {
    }
}
