/*
 * A payload-free Signal whose own type lets it be injected and bound separately.
 */
using strange.extensions.signal.impl;

namespace BravoNor.CollectionScreen
{
    public class ShowCollectionScreenSignal : Signal
    {
    }
}
