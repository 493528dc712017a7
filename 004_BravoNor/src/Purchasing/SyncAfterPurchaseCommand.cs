/*
 * Forces a player-inventory sync that must succeed after a purchase, keeping the command retained
 * until the sync-complete signal fires.
 */
using BravoNor.Application;
using BravoNor.Engine.Utilities;
using BravoNor.Identity;
using strange.extensions.signal.impl;

namespace BravoNor.Purchasing
{
    public class SyncAfterPurchaseSignal : Signal { }

    public class SyncAfterPurchaseCommand : HeroesCommand
    {
        [Inject]
        public ISyncCoordinator ServerSyncCoordinator { private get; set; }

        [Inject]
        public SyncDataCompleteSignal SyncDataCompleteSignal { private get; set; }

        public override void Execute()
        {
            Retain();

            // The listener is added before SyncData runs, so a completion raised during that call
            // is not missed.
            SyncDataCompleteSignal.AddListener(HandleComplete);
            ServerSyncCoordinator.RequestSyncLevel (SyncDataType.PlayerInventory, SyncLevelRequired.MustSucceed);
            ServerSyncCoordinator.SyncData();
        }

        private void HandleComplete()
        {
            // Removing the listener stops later syncs from calling Release on this command again.
            SyncDataCompleteSignal.RemoveListener(HandleComplete);
            Release();
        }
    }
}
