/*
 * Uploads local quest progress to the server and merges the reply back. A sync turns the delta
 * into a snapshot file tagged with a generated batch identifier, clears the delta, and posts the
 * snapshot as a QuestProgressDto. The snapshot file is deleted only on success, so after a failure
 * the same snapshot, with its identifier, is sent again on the next sync. The command retains
 * itself across the asynchronous request and releases in either callback. Each exit reports to
 * SyncRequest.OnCompletion, with true only after a merged success.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using BravoNor.Identity;
using BravoNor.Multiplayer.Networking;
using BravoNor.NetworkRequest;

namespace BravoNor.Quests
{
    public class SyncQuestProgressCommand : HeroesCommand
    {
        [Inject]
        public SyncRequest SyncRequest { private get; set; }

        [Inject]
        public LocalQuestProgressSyncPersister SyncPersister { private get; set; }

        [Inject]
        public LocalQuestProgressPersister ProgressPersister { private get; set; }

        [Inject]
        public QuestProgressHolder ProgressHolder { private get; set; }

        [Inject]
        public LocalQuestProgressDeltaPersister DeltaPersister { private get; set; }

        [Inject]
        public QuestProgressDeltaHolder DeltaHolder { private get; set; }

        [Inject]
        public WebRequestProcessor WebRequestProcessor { private get; set; }

        [Inject]
        public ServerEnvironment ServerEnvironment { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        [Inject]
        public WebRequestFactory WebRequestFactory { private get; set; }

        [Inject]
        public NimbleNetwork NimbleNetworkWrapper { private get; set; }

        [Inject]
        public QuestProgressDtoTranslator QuestProgressDtoTranslator { private get; set; }
        [Inject]
        public GuidGenerator GuidGenerator { private get; set; }


        public override void Execute()
        {
            // Offline: report failure without touching the snapshot or the delta.
            if (NimbleNetworkWrapper.GetNetworkStatus() != NimbleBridge_Network.NimbleBridge_Network_Status.STATUS_OK)
            {
                ChannelLogger.LogDebug("PERSISTENCE", "[SyncQuestProgressCommand] Offline");
                SyncRequest.OnCompletion(false);
                return;
            }

            if (LevelIsIfDeltaAndNothingToSync())
            {
                ChannelLogger.LogDebug("PERSISTENCE", "[SyncQuestProgressCommand] Nothing to sync");
                SyncRequest.OnCompletion(false);
                return;
            }

            ChannelLogger.LogDebug("PERSISTENCE", "[SyncQuestProgressCommand] Execute");
            // Retain keeps the command alive until HandleFailure or the final HandleSuccess calls
            // Release.
            Retain();
            DoSync();
        }

        private bool LevelIsIfDeltaAndNothingToSync()
        {
            // Only an IfDelta request can be skipped, and only when there is neither a leftover
            // snapshot nor new delta. Other levels still sync when nothing is new.
            return SyncRequest.LevelRequired == SyncLevelRequired.IfDelta
                && !SyncPersister.FileExists()
                && !DeltaHolder.NeedsSync();
        }

        private void DoSync()
        {
            bool snapshotExisted = SyncPersister.FileExists();
            QuestProgress snapshot = SyncPersister.LoadOrCreate();
            // A snapshot left by an earlier run but lacking a batch identifier gets one and is
            // written back. A resend then carries that same identifier.
            if (snapshotExisted && snapshot.BatchIdentifier == null)
            {
                snapshot.BatchIdentifier = GuidGenerator.GenerateGuid();
                SyncPersister.Write(snapshot);
            }

            // No snapshot file: the current delta becomes the snapshot and is written before the
            // delta is cleared and saved. The progress is therefore held in at least one file
            // throughout.
            if (!snapshotExisted)
            {
                snapshot = DeltaHolder.GetProgress();
                snapshot.BatchIdentifier = GuidGenerator.GenerateGuid();
                SyncPersister.Write(snapshot);
                DeltaHolder.ClearProgress();
                DeltaPersister.Write(DeltaHolder.GetProgress());
            }
            
            QuestProgressDto questProgressDto = QuestProgressDtoTranslator.ToDto(snapshot);
            string url = GenerateUrl();
            var syncPostData = WebRequestFactory.CreateSerializedJsonPostRequest<QuestProgressDto, AwardedQuests>(url, questProgressDto, HandleSuccess, HandleFailure);
            
            syncPostData.HeaderProviders.Add(new BatchIdentifierWebRequestHeaderProvider(snapshot.BatchIdentifier));
            WebRequestFactory.AddAuthTokenHeaders(syncPostData);
            WebRequestFactory.AddVersionsHeaders(syncPostData);
            WebRequestProcessor.Process(syncPostData);
        }

        private string GenerateUrl()
        {
            return string.Format("{0}v1/progressQuests", ServerEnvironment.GetBaseQuestsUrl());
        }

        private void HandleFailure(ServerErrorResponseDto serverErrorResponseDto)
        {
            ChannelLogger.LogDebug("PERSISTENCE", "[SyncQuestProgressCommand] HandleFailure: " + serverErrorResponseDto);
            SyncRequest.OnCompletion(false);
            Release();
        }

        private void HandleSuccess(AwardedQuests awardedQuest)
        {
            // The sent snapshot is deleted first. If new delta arrived during the request, another
            // round is sent and the merge waits for that round's reply, with Release still
            // pending.
            SyncPersister.Delete();

            if (DeltaHolder.NeedsSync())
            {
                ChannelLogger.LogDebug("PERSISTENCE", "[SyncQuestProgressCommand] HandleSuccess but more to do");
                DoSync();
                return;
            }

            // Only the last round's reply is merged into the holder's progress, which is then
            // written locally.
            QuestProgress progress = QuestProgressDtoTranslator.FromDto(awardedQuest, ProgressHolder.GetProgress());
            ProgressHolder.SetProgress(progress);
            ProgressPersister.Write(progress);

            ChannelLogger.LogDebug("PERSISTENCE", "[SyncQuestProgressCommand] HandleSuccess done");
            SyncRequest.OnCompletion(true);
            Release();
        }
    }
}
