using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.signal.impl;

namespace BravoNor.Inventory
{
    public class FixupDecksSignal : Signal
    {
    }
}
