using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Carries a parsed Game Center login status code as an int.
    /// </summary>
    public class GameCenterLoginStatusChangedSignal : Signal<int>
    {
    }
}
