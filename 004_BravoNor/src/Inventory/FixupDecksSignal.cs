/*
 * Payload-free signal named for repairing saved decks.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Inventory
{
    public class FixupDecksSignal : Signal
    {
    }
}
