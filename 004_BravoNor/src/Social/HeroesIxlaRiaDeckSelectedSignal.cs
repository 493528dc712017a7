using strange.extensions.signal.impl;

namespace BravoNor.Social
{
    /// <summary>
    /// Carries the id of the deck picked in the deck selector opened from the challenge menu.
    /// </summary>
    public class HeroesIxlaRiaDeckSelectedSignal : Signal<string>
    {
    }
}
