/*
 * Sends the user's unsynced changes to the server's user sync endpoint and reports the outcome on
 * the injected SyncRequest. A pending sync file holds the batch being sent, while UserDeltaHolder
 * collects newer changes. A batch stays in the file until the server accepts it, so a failure
 * leaves it to be resent by a later run under the same batch identifier. After a success, changes
 * that arrived meanwhile go out as a new batch before the server's user is accepted and success is
 * reported. The command retains itself across the web request.
 */
using Newtonsoft.Json;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using BravoNor.Multiplayer.Networking;
using BravoNor.NetworkRequest;
using BravoNor.Application;

namespace BravoNor.Identity
{
    public class SyncUserCommand : TimedCommand
    {
        private bool UserSyncAlreadyExists;

        [Inject]
        public SyncRequest SyncRequest { private get; set; }

        [Inject]
        public UserSyncPersister UserSyncPersister { private get; set; }

        [Inject]
        public UserService UserService { private get; set; }

        [Inject]
        public UserDeltaHolder UserDeltaHolder { private get; set; }

        [Inject]
        public WebRequestProcessor WebRequestProcessor { private get; set; }

        [Inject]
        public ServerEnvironment ServerEnvironment { private get; set; }
        
        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        [Inject]
        public WebRequestFactory WebRequestFactory { private get; set; }

        [Inject]
        public GuidGenerator GuidGenerator { private get; set; }

        protected override void OnExecute()
        {
            ChannelLogger.LogDebug(LogChannels.PERSISTENCE, "[SyncUserCommand] Execute");
            // Reports false without a request. Since the level is IfDelta, ServerSyncSet does not
            // mark the batch for retry.
            if (LevelIsIfDeltaAndNothingToSync())
            {
                ChannelLogger.LogDebug(LogChannels.PERSISTENCE, "[SyncUserCommand] Nothing to sync");
                SyncRequest.OnCompletion(false);
                return;
            }

            // Keeps the command alive until HandleFailure or HandleSuccess calls Release.
            Retain();
            DoSync();
        }

        private bool LevelIsIfDeltaAndNothingToSync()
        {
            return SyncRequest.LevelRequired == SyncLevelRequired.IfDelta
                   && !UserSyncPersister.FileExists()
                   && !UserDeltaHolder.NeedsSync();
        }

        private void DoSync()
        {
            UserSyncAlreadyExists = UserSyncPersister.FileExists();
            Engine.Data.User user = UserSyncPersister.LoadOrCreate();

            // A pending batch from an earlier attempt is resent. It gets an identifier once and is
            // written back, so later resends reuse that identifier.
            if (UserSyncAlreadyExists && user.BatchIdentifier == null)
            {
                user.BatchIdentifier = GuidGenerator.GenerateGuid();
                UserSyncPersister.Write(user);
            }

            // With no pending batch, the delta becomes the new batch file, and the delta is
            // cleared only after that file is written.
            if (!UserSyncAlreadyExists)
            {
                user = UserDeltaHolder.GetUserDelta();
                user.BatchIdentifier = GuidGenerator.GenerateGuid();
                UserSyncPersister.Write(user);
                UserDeltaHolder.ClearDelta();
            }

            string url = GenerateUrl();
            var webRequest = WebRequestFactory.CreateSerializedJsonPostRequest<Engine.Data.User, Engine.Data.User>(url, user, HandleSuccess, HandleFailure);
            webRequest.HeaderProviders.Add(new BatchIdentifierWebRequestHeaderProvider(user.BatchIdentifier));
            WebRequestFactory.AddAuthTokenHeaders(webRequest);
            WebRequestFactory.AddVersionsHeaders(webRequest);
            WebRequestProcessor.Process(webRequest);
        }

        private string GenerateUrl()
        {
            return string.Format("{0}v1/user/sync", ServerEnvironment.GetBasePersistenceUrl());
        }

        /// <summary>
        /// The sync file is left on disk, so the next run resends the same batch.
        /// </summary>
        private void HandleFailure(ServerErrorResponseDto serverErrorResponseDto)
        {
            ChannelLogger.LogDebug(LogChannels.PERSISTENCE, string.Format("[SyncUserCommand] HandleFailure: {0}", serverErrorResponseDto));
            SyncRequest.OnCompletion(false);
            Release();
        }

        private void HandleSuccess(Engine.Data.User userFromServer)
        {
            // The confirmed batch is removed first, so the next DoSync builds a new batch from the
            // delta.
            UserSyncPersister.Delete();

            if (UserDeltaHolder.NeedsSync())
            {
                ChannelLogger.LogDebug(LogChannels.PERSISTENCE, "[SyncUserCommand] HandleSuccess but more to do");
                // This round's server user is dropped, and only the final round's response is
                // accepted. Release is skipped here because the next round's handlers release.
                DoSync();
                return;
            }
            else
            {
                UserService.AcceptUserFromServer(userFromServer);
                SyncRequest.OnCompletion(true);
                ChannelLogger.LogDebug(LogChannels.PERSISTENCE, "[SyncUserCommand] HandleSuccess done");
            }

            Release();
        }
    }
}
