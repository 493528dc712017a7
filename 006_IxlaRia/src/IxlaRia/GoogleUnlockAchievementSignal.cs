using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Carries the achievement id for GoogleUnlockAchievementCommand.
    /// </summary>
    public class GoogleUnlockAchievementSignal : Signal<string>
    {}
}
