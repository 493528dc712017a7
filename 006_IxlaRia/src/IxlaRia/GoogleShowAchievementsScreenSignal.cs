using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Parameterless signal mapped to GoogleShowAchievementsScreenCommand in GoogleBinder.
    /// </summary>
    public class GoogleShowAchievementsScreenSignal : Signal
    {}
}
