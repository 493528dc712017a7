/*
 * Defines the request passed to each data type's sync handler and one signal per type. A handler
 * must call OnCompletion once; ServerSyncSet's request throws on a second call.
 */
using BravoNor.Engine.Utilities;
using strange.extensions.signal.impl;

namespace BravoNor.Identity
{
    public abstract class SyncRequest
    {
        public SyncLevelRequired LevelRequired;

        public abstract void OnCompletion(bool success);
    }

    public class SyncUserSignal: Signal<SyncRequest>{}
    public class SyncPlayerInventorySignal : Signal<SyncRequest>{}
    public class SyncQuestsSignal : Signal<SyncRequest>{}
    public class SyncDecksSignal : Signal<SyncRequest>{}
    public class SyncPvPSignal : Signal<SyncRequest>{}
    public class SyncPurchaseHistorySignal : Signal<SyncRequest>{}
}
