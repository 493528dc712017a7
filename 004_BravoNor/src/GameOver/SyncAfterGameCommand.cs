/*
 * After a game, syncs player inventory, user and deck data with the server behind a network
 * spinner, then runs its injected callback. The command stays retained from Execute until the sync
 * completion signal arrives.
 */
using System;
using BravoNor.Application;
using BravoNor.Engine.Utilities;
using BravoNor.Identity;
using BravoNor.NetworkRequest;
using strange.extensions.signal.impl;

namespace BravoNor.GameOver
{
    public class SyncAfterGameSignal : Signal<Action> { }

    public class SyncAfterGameCommand : HeroesCommand
    {
        [Inject]
        public Action OnComplete { private get; set; }
        [Inject]
        public ISyncCoordinator ServerSyncCoordinator { private get; set; }
        [Inject]
        public SyncDataCompleteSignal SyncDataCompleteSignal { private get; set; }
        [Inject]
        public ShowNetworkRequestSpinnerSignal ShowNetworkRequestSpinnerSignal { private get; set; }
        [Inject]
        public HideNetworkRequestSpinnerSignal HideNetworkRequestSpinnerSignal { private get; set; }

        public override void Execute()
        {
            // Retain keeps the command alive after Execute returns; Release in HandleComplete ends
            // it.
            Retain();
            ShowNetworkRequestSpinnerSignal.Dispatch();

            // The listener is added before SyncData so that a completion dispatched during that
            // call is still heard.
            SyncDataCompleteSignal.AddListener(HandleComplete);
            ServerSyncCoordinator.RequestSyncLevel(SyncDataType.PlayerInventory, SyncLevelRequired.AlwaysTry);
            ServerSyncCoordinator.RequestSyncLevel(SyncDataType.User, SyncLevelRequired.AlwaysTry);
            ServerSyncCoordinator.RequestSyncLevel(SyncDataType.Decks, SyncLevelRequired.AlwaysTry);
            ServerSyncCoordinator.SyncData();
        }

        /// <summary>
        /// Removes its listener first so that a later sync does not run this command's callback
        /// again, then hides the spinner, runs the callback and releases.
        /// </summary>
        private void HandleComplete()
        {
            SyncDataCompleteSignal.RemoveListener(HandleComplete);
            HideNetworkRequestSpinnerSignal.Dispatch();
            OnComplete();
            Release();
        }
    }
}
