/*
 * Sends the local player's pending inventory changes to the persistence server and replaces the
 * local inventory with the server's reply. OnExecute gives up when the network status is not OK or
 * when an IfDelta request has nothing pending. Otherwise it retains the command and calls DoSync.
 * DoSync either reuses a sync file left by an earlier attempt or moves the delta holder's changes
 * into a new sync file tagged with a fresh batch identifier, then posts it. HandleSuccess deletes
 * the sync file and either syncs again or applies the server inventory and releases; HandleFailure
 * reports failure and releases.
 */
using static NimbleBridge_Network;
using BravoNor.Application;
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using BravoNor.Identity;
using BravoNor.Multiplayer.Config;
using BravoNor.Multiplayer.Networking;
using BravoNor.NetworkRequest;

namespace BravoNor.Inventory
{
    public class SyncPlayerInventoryCommand : TimedCommand
    {
        /// <summary>
        /// Set at the start of every DoSync call; true when a sync file from an earlier, unfinished
        /// attempt is still on disk.
        /// </summary>
        private bool SyncAlreadyExists;

        public SyncPlayerInventoryCommand()
        {
        }

        [Inject]
        public SyncRequest SyncRequest { private get; set; }

        [Inject]
        public LocalPlayerInventorySyncPersister SyncPersister { private get; set; }

        [Inject]
        public LocalPlayerInventoryPersister InventoryPersister { private get; set; }

        [Inject]
        public PlayerInventoryDeltaHolder DeltaHolder { private get; set; }

        [Inject]
        public PlayerInventoryHolder InventoryHolder { private get; set; }

        [Inject]
        public WebRequestProcessor WebRequestProcessor { private get; set; }

        [Inject]
        public ServerEnvironment ServerEnvironment { private get; set; }

        [Inject]
        public PlayerInventoryDtoTranslator PlayerInventoryDtoTranslater { private get; set; }

        [Inject]
        public PlayerInventoryModifiedSignal PlayerInventoryModifiedSignal { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        [Inject]
        public WebRequestFactory WebRequestFactory { private get; set; }

        [Inject]
        public BravoNor.Common.NimbleNetwork NimbleNetworkWrapper { private get; set; }

        [Inject]
        public GuidGenerator GuidGenerator { private get; set; }

        protected override void OnExecute()
        {
            ChannelLogger.LogDebug("PERSISTENCE", "[SyncPlayerInventoryCommand] Execute");

            // Each path ends in exactly one SyncRequest.OnCompletion call. Only the sync path
            // retains the command, and it defers both the completion call and Release to the
            // response handlers.
            if (NimbleNetworkWrapper.GetNetworkStatus() != NimbleBridge_Network_Status.STATUS_OK)
            {
                ChannelLogger.LogDebug("PERSISTENCE", "[SyncPlayerInventoryCommand] Offline");
                SyncRequest.OnCompletion(false);
            }
            else if (LevelIsIfDeltaAndNothingToSync())
            {
                ChannelLogger.LogDebug("PERSISTENCE", "[SyncPlayerInventoryCommand] Nothing to sync");
                SyncRequest.OnCompletion(false);
            }
            else
            {
                // Retain keeps the command alive while the web request is in flight, until
                // HandleSuccess or HandleFailure calls Release.
                Retain();
                DoSync();
            }
        }

        /// <summary>
        /// True only for an IfDelta request with no leftover sync file and no pending delta. Any
        /// other level goes on to sync even when nothing is pending.
        /// </summary>
        private bool LevelIsIfDeltaAndNothingToSync()
        {
            return SyncRequest.LevelRequired == SyncLevelRequired.IfDelta &&
                    !SyncPersister.FileExists() &&
                    !DeltaHolder.NeedsSync();
        }


        private void DoSync()
        {
            // Read before LoadOrCreate so the flag reflects whether a previous attempt left a
            // file, not whether one exists after loading.
            SyncAlreadyExists = SyncPersister.FileExists();
            PlayerInventory syncInventory = SyncPersister.LoadOrCreate();

            // Original sync failed, and we are trying again
            if (SyncAlreadyExists && syncInventory.BatchIdentifier == null)
            {
                // Old sync did not have a batch id. reset it
                syncInventory.BatchIdentifier = GuidGenerator.GenerateGuid();
                // Persisting the new identifier means any further retry of this file sends the
                // same batch id instead of generating another.
                SyncPersister.Write(syncInventory);
            }

            if (!SyncAlreadyExists) //New sync, grab changes from the delta and setup sync file
            {
                // The delta is written to the sync file before the delta holder is cleared, so the
                // pending changes reach disk before they leave the holder.
                syncInventory = DeltaHolder.GetLocalPlayerInventory();
                syncInventory.BatchIdentifier = GuidGenerator.GenerateGuid();
                SyncPersister.Write(syncInventory);
                DeltaHolder.ClearLocalPlayerInventory();
            }

            string url = GenerateUrl();

            PlayerInventoryDto dtoData = PlayerInventoryDtoTranslater.ToDto(syncInventory);

            WebRequest webRequest = WebRequestFactory.CreateSerializedJsonPostRequest<PlayerInventoryDto, PlayerInventoryDto>(url, dtoData, HandleSuccess, HandleFailure);
            // A retried sync reads the identifier back from the stored file, so repeated attempts
            // of one batch carry the same header value.
            webRequest.HeaderProviders.Add(new BatchIdentifierWebRequestHeaderProvider(syncInventory.BatchIdentifier));

            WebRequestFactory.AddAuthTokenHeaders(webRequest);
            WebRequestFactory.AddVersionsHeaders(webRequest);

            WebRequestProcessor.Process(webRequest);
        }

        private string GenerateUrl()
        {
            // The base URL is joined without a separator, so it must end with a slash; a base
            // ending in "/api/" gives "/api/v1/inventory/sync".
            return string.Format("{0}v1/inventory/sync", ServerEnvironment.GetBasePersistenceUrl());
        }

        private void HandleFailure(ServerErrorResponseDto serverErrorResponseDto)
        {
            // The sync file is not deleted here. The next sync therefore takes the retry branch in
            // DoSync and resends the same batch with the same identifier.
            ChannelLogger.LogDebug("PERSISTENCE", "[SyncPlayerInventoryCommand] HandleFailure: " + serverErrorResponseDto);
            SyncRequest.OnCompletion(false);
            Release();
        }

        private void HandleSuccess(PlayerInventoryDto fromServer)
        {
            //take inventory and update local record
            SyncPersister.Delete();

            // Deltas recorded while the request was in flight are sent as a new batch before
            // anything is applied. The command stays retained through the loop, and the
            // intermediate server responses are discarded.
            if (DeltaHolder.NeedsSync())
            {
                ChannelLogger.LogDebug("PERSISTENCE", "[SyncPlayerInventoryCommand] HandleSuccess but more to do");
                DoSync();
            }
            else
            {

                // Only the final response becomes the local inventory: it is set in memory,
                // written to disk and then announced through the modified signal.
                var fromServerInventory = this.PlayerInventoryDtoTranslater.FromDto(fromServer);
                this.InventoryHolder.SetLocalPlayerInventory(fromServerInventory);
                this.InventoryPersister.Write(fromServerInventory);
                this.PlayerInventoryModifiedSignal.Dispatch();

                SyncRequest.OnCompletion(true);

                ChannelLogger.LogDebug("PERSISTENCE", "[SyncPlayerInventoryCommand] HandleSuccess done");
                Release();
            }
        }
    }
}
