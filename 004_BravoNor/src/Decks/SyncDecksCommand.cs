/*
 * Uploads pending local deck changes to the persistence server's decks sync endpoint, and on
 * success replaces the local deck collection with the server's reply. OnExecute returns at once
 * when offline or when nothing needs syncing. Otherwise it calls Retain, so the command stays
 * alive across the asynchronous request until a handler calls Release. DoSync either resends a
 * batch saved by an earlier failed attempt, or builds a new batch from the delta holder, stamps it
 * with a GUID, sanitizes it, writes it to the sync file and clears the holder. On success the sync
 * file is deleted. If new deltas arrived meanwhile, another round runs; otherwise the reply is
 * stored and SyncRequest is told it succeeded.
 */
using System;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Draper;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using BravoNor.Identity;
using BravoNor.Multiplayer.Networking;
using BravoNor.NetworkRequest;

namespace BravoNor.Decks
{
    public class SyncDecksCommand : TimedCommand
    {
        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        [Inject]
        public NimbleNetwork NimbleNetworkWrapper { private get; set; }

        [Inject]
        public SyncRequest SyncRequest { private get; set; }

        [Inject]
        public PlayerDeckCollectionSyncPersister SyncPersister { private get; set; }

        [Inject]
        public PlayerDeckCollectionPersister PlayerDeckCollectionPersister { private get; set; }

        [Inject]
        public PlayerDeckCollectionDeltaPersister DeltaPersister { private get; set; }

        [Inject]
        public DecksHolder LocalDecksHolder { private get; set; }

        [Inject]
        public DecksDeltaHolder DeltaHolder { private get; set; }

        [Inject]
        public GuidGenerator GuidGenerator { private get; set; }

        [Inject]
        public ServerEnvironment ServerEnvironment { private get; set; }

        [Inject]
        public WebRequestProcessor WebRequestProcessor { private get; set; }

        [Inject]
        public WebRequestFactory WebRequestFactory { private get; set; }

        [Inject]
        public ISyncDecksSanitizer SyncDecksSanitizer { private get; set; }

        protected override void OnExecute()
        {
            ChannelLogger.LogDebug("PERSISTENCE", "[SyncDecksCommand] Execute");

            // Both early exits report false to SyncRequest without calling Retain, so the command
            // finishes right away.
            if (!IsOnline())
            {
                ChannelLogger.LogDebug("PERSISTENCE", "[SyncDecksCommand] Offline");
                SyncRequest.OnCompletion(false);

                return;
            }

            if (!NeedToSync())
            {
                ChannelLogger.LogDebug("PERSISTENCE", "[SyncDecksCommand] Nothing to sync");
                SyncRequest.OnCompletion(false);

                return;
            }

            // Release is called only from HandleFailure or from the final HandleSuccess round, so
            // Retain must come before the request starts.
            Retain();
            DoSync();
        }

        private void DoSync()
        {
            // Existence is checked before LoadOrCreate so that a batch left by a failed attempt is
            // resent unchanged, with its original batch id, instead of being rebuilt.
            bool dataPersistedFromPrevAttempt = SyncPersister.FileExists();
            PlayerDeckCollection decksToSync = SyncPersister.LoadOrCreate();
            if (!dataPersistedFromPrevAttempt)
            {
                decksToSync = DeltaHolder.GetLocalPlayerDeckDeltas();
                decksToSync.BatchIdentifier = GuidGenerator.GenerateGuid();
                this.SyncDecksSanitizer.Sanitize(decksToSync);
                // The batch is written to the sync file before the holder is cleared, so a failure
                // after this point leaves the changes in the file for the next attempt.
                SyncPersister.Write(decksToSync);

                DeltaHolder.ClearLocalDeckDeltas();
            }

            string syncUrl = GenerateUrl();
            WebRequest webRequest =
                WebRequestFactory.CreateSerializedJsonPostRequest<
                    PlayerDeckCollection, PlayerDeckCollection>
                    (
                        syncUrl,
                        decksToSync,
                        HandleSuccess,
                        HandleFailure
                    );

            // The header carries the same batch id as the body. A retried batch therefore goes out
            // with the id from its first attempt.
            webRequest.HeaderProviders.Add(
                new BatchIdentifierWebRequestHeaderProvider(decksToSync.BatchIdentifier));

            WebRequestFactory.AddAuthTokenHeaders(webRequest);
            WebRequestFactory.AddVersionsHeaders(webRequest);

            WebRequestProcessor.Process(webRequest);
        }

        private string GenerateUrl()
        {
            string decksSyncEndpoint = "v1/decks/sync";
            return String.Format("{0}{1}", ServerEnvironment.GetBasePersistenceUrl(), decksSyncEndpoint);
        }

        private bool IsOnline()
        {
            return NimbleNetworkWrapper.GetNetworkStatus() == NimbleBridge_Network.NimbleBridge_Network_Status.STATUS_OK;
        }

        private bool NeedToSync()
        {
            // AlwaysTry forces a request even with no pending data. Otherwise a leftover sync file
            // or unsent holder deltas are required.
            return SyncRequest.LevelRequired == SyncLevelRequired.AlwaysTry || SyncPersister.FileExists() ||
                   DeltaHolder.NeedsSync();
        }

        /// <summary>
        /// The sync file and the delta holder are left as they are, so the next run resends the
        /// same batch.
        /// </summary>
        private void HandleFailure(ServerErrorResponseDto serverErrorResponseDto)
        {
            ChannelLogger.LogDebug("PERSISTENCE", "[SyncDecksCommand] HandleFailure: " + serverErrorResponseDto);
            SyncRequest.OnCompletion(false);

            Release();
        }

        private void HandleSuccess(PlayerDeckCollection fromServer)
        {
            // Deleting the sync file marks the batch as accepted, so it won't be resent.
            SyncPersister.Delete();
            // The holder was cleared when the batch was built, so NeedsSync here means changes
            // were made during the request. They are sent in another round before the server's
            // collection is applied, and Release waits for that round.
            if (DeltaHolder.NeedsSync())
            {
                ChannelLogger.LogDebug("PERSISTENCE", "[SyncDecksCommand] HandleSuccess but more to do");

                DoSync();
            }
            else
            {
                ChannelLogger.LogDebug("PERSISTENCE", "[SyncDecksCommand] Setting local decks collection.");
                // The server's collection replaces local decks both in memory and on disk.
                LocalDecksHolder.SetLocalDecks(fromServer);
                PlayerDeckCollectionPersister.Write( fromServer );

                // The now-empty delta set is persisted too, so the delta file on disk holds no
                // changes the server already has.
                DeltaHolder.ClearLocalDeckDeltas();
                DeltaPersister.Write(DeltaHolder.GetLocalPlayerDeckDeltas());

                SyncRequest.OnCompletion(true);
                ChannelLogger.LogDebug("PERSISTENCE", "[SyncDecksCommand] HandleSuccess done");

                Release();
            }
        }
    }
}
