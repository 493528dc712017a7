/*
 * Payload-free signal named for clearing unopened packs on the server.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Inventory
{
    public class ClearAllUnopenedPacksOnServerSignal : Signal
    {
    }
}
