using strange.extensions.signal.impl;

namespace BravoNor.Application
{
    /// <summary>
    /// Dispatched by a context once it has started.
    /// </summary>
    public class ContextAddedSignal : Signal
    {
    }
}
