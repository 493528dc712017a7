using strange.extensions.signal.impl;

namespace BravoNor.Application
{
    /// <summary>
    /// Dispatched by a context once it has been removed.
    /// </summary>
    public class ContextRemovedSignal : Signal
    {
    }
}
