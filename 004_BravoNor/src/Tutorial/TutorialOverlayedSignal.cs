using strange.extensions.signal.impl;

namespace BravoNor.Tutorial
{
    /// <summary>
    /// Sent when a tutorial overlay has come up over its screen.
    /// </summary>
    public class TutorialOverlayedSignal : Signal
    {
    }
}
