/*
 * A signal with no payload; dispatching it runs CheckQuestInventoryCommand.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Inventory
{
    public class PlayerInventoryModifiedSignal : Signal{}
}
