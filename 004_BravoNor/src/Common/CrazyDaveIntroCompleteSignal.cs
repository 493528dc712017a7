using strange.extensions.signal.impl;

namespace BravoNor.Common
{
    /// <summary>
    /// A parameterless signal; listeners receive no data when it is dispatched.
    /// </summary>
    public class CrazyDaveIntroCompleteSignal : Signal
    {
        // no code
    }
}
