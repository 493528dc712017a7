/*
 * Signal that carries one crafting event to its listeners.
 */
using BravoNor.Common;
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
    public class SendCopernicusCraftingEventSignal : Signal<CraftingEvent>
    {
    }
}
