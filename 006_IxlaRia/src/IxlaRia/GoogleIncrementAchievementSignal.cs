using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Payload: achievement id, then the number of steps to add.
    /// </summary>
    public class GoogleIncrementAchievementSignal : Signal<string, int>
    { }
}
