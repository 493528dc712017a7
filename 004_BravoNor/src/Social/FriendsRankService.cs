/*
 * Keeps an in-memory map of friend ranks by persona id, backed by a cache file, and refreshes it
 * from the multiplayer stats endpoint. Sync reloads the cache and posts the persona ids only when
 * the network status is OK. On success the response is converted and merged into Data, requested
 * personas missing from the response get a default rank, and the map is saved before
 * OnUpdateComplete is dispatched. On request failure the cache is reloaded and the signal is still
 * dispatched. GetRank loads the cache lazily and returns -1 for unknown personas.
 */
using System.Collections.Generic;
using FastJsonSerializer;
using BravoNor.Engine;
using BravoNor.PVP;
using BravoNor.Utilities;
using BravoNor.Multiplayer.Networking;
using BravoNor.Multiplayer.Config;
using BravoNor.Engine.Dtos;
using BravoNor.Common;
using WebRequest = BravoNor.Multiplayer.Networking.WebRequest;

namespace BravoNor.Social
{
    public class FriendsRankService : IFriendsRankService
    {
        /// <summary>
        /// This name is used both for the existence check through FileSystem and as the key
        /// DataService loads and saves under.
        /// </summary>
        public const string CACHE_DATA_FILE_NAME = "FriendRankCache";

        /// <summary>
        /// Requested personas that the server response leaves out get this rank, so a later GetRank
        /// returns 1 for them rather than -1.
        /// </summary>
        private const int DEFAULT_MISSING_RESPONSE_RANK = 1;
        
        [Inject]
        public PvpRankViewDataProvider RankDataProvider { private get; set; }

        [Inject]
        public FriendRankJsonDataService DataService { private get; set; }

        [Inject]
        public OnUpdateFriendsRankListCompleteSignal OnUpdateComplete { private get; set; }

        [Inject]
        public FileSystem FileSystem { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        [Inject]
        public WebRequestFactory WebRequestFactory { private get; set; }

        [Inject]
        public IFriendRankDataConverter RankDataConverter { private get; set; }

        [Inject]
        public MultiplayerUrlFactory MultiplayerConfig { private get; set; }

        [Inject]
        public WebRequestProcessor WebRequestProcessor { private get; set; }

        [Inject]
        public NimbleNetwork NimbleNetworkWrapper { private get; set; }

        [Inject]
        public IFriendRankDataDtoConverter FriendRankDataDtoConverter { private get; set; }

        /// <summary>
        /// Null until first loaded. GetRank and HandleSuccess load it only if it is null, while
        /// Sync and HandleFailure always replace it with the cache contents.
        /// </summary>
        public FriendRankDataMap Data;

        /// <summary>
        /// A persona that was never synced, or a missing map, gives -1.
        /// </summary>
        public int GetRank(string personaId)
        {
            Data = Data ?? GetDataFromCache();

            if (Data == null || !Data.ContainsKey(personaId))
            {
                return -1;
            }

            return Data[personaId].Rank;
        }
        
        public PvpRankProfileData GetProfileData(string personaId)
        {
            int rank = GetRank(personaId);
            // A -1 rank is passed through unchanged, so the provider decides how an unknown rank
            // is shown.
            return RankDataProvider.BuildPvpRankProfileData(rank, 0);
        }

        private FriendRankDataMap GetDataFromCache()
        {
            // With no cache file yet, an empty map is returned rather than null, so callers can
            // add entries to it directly.
            if (!FileSystem.FileExists(CACHE_DATA_FILE_NAME))
            {
                Logger.LogWarning("SOCIAL", "Friends rank info cache not yet created.");
                return new FriendRankDataMap();
            }

            Logger.LogVerbose("SOCIAL", "Getting friends rank info from cache");

            return DataService.GetData(CACHE_DATA_FILE_NAME);
        }

        private void Save()
        {
            // Writes the whole current map to the cache file. It is called only after a successful
            // merge.
            DataService.SaveData(CACHE_DATA_FILE_NAME, Data);
        }

        public void Sync(List<string> personaIds)
        {
            // The cache is reloaded even when a request follows, so a response is merged into the
            // saved state.
            Data = GetDataFromCache();

            // Without an OK status no request is sent and OnUpdateComplete is not dispatched; Data
            // keeps what the cache held.
            if (NimbleNetworkWrapper.GetNetworkStatus() != NimbleBridge_Network.NimbleBridge_Network_Status.STATUS_OK)
            {
                Logger.LogVerbose("SOCIAL", "Wifi turned on, loading from cache");
                return;
            }

            GetFriendsFromServer(personaIds);
        }

        public void GetFriendsFromServer(List<string> personaIds)
        {
            Logger.LogVerbose("NET", "Syncing friend rank data from server.");

            // A null or empty body means the converter already failed and logged. In that case
            // nothing is sent and no completion signal fires.
            string dataString = FriendRankDataDtoConverter.ConvertToDataDto(Logger, personaIds);

            if (string.IsNullOrEmpty(dataString))
            {
                // Failed to serialize to JSON
                return;
            }

            string url = MultiplayerConfig.GetUrl(MpCompleteUrl.GetStatsSummary);

            // The success callback captures personaIds so HandleSuccess can tell which requested
            // personas the response omitted.
            WebRequest request = WebRequestFactory.CreateStringPostRequest(url, dataString, true,
                (string response) =>
                {
                    HandleSuccess(response, personaIds);
                },
                HandleFailure);

            // Auth and version headers are added before the request is handed to
            // WebRequestProcessor, which is what sends it.
            WebRequestFactory.AddAuthTokenHeaders(request);
            WebRequestFactory.AddVersionsHeaders(request);

            WebRequestProcessor.Process(request);
        }
        
        private void HandleFailure(ServerErrorResponseDto obj)
        {
            // The error details are not used. The cache is reloaded so Data shows the last saved
            // state, and listeners are still told the update finished.
            Data = GetDataFromCache();
            OnUpdateComplete.Dispatch();
        }

        public void HandleSuccess(string response, List<string> personaIds)
        {
            // On conversion failure the method returns without saving or dispatching, so listeners
            // get no completion signal for this response.
            List<FriendRankData> ranks = RankDataConverter.Convert(response);

            if (ranks == null)
            {
                return;
            }

            Data = Data ?? GetDataFromCache();

            // Server ranks are merged first, then defaults for the leftovers, then the map is
            // saved. For example, requesting A, B and C with a response holding only A and C
            // leaves {B}, which is stored with rank 1.
            HashSet<string> missingPersonaIds = AddRanksToMap(personaIds, ranks);

            if (missingPersonaIds.Count > 0)
            {
                ReconcileMissingPersonas(missingPersonaIds);
            }

            Save();
            OnUpdateComplete.Dispatch();
        }

        public HashSet<string> AddRanksToMap(List<string> personaIds, List<FriendRankData> ranks)
        {
            // Starts from every requested id and removes each one the response contains; duplicate
            // ids in personaIds collapse into one entry. Entries for personas that were not
            // requested are still added to Data.
            HashSet<string> missingPersonaIds = new HashSet<string>(personaIds);

            for (int i = 0; i < ranks.Count; i++)
            {
                FriendRankData data = ranks[i];
                Data.Add(data);

                if (missingPersonaIds.Contains(data.PersonaId))
                {
                    missingPersonaIds.Remove(data.PersonaId);
                }
            }

            return missingPersonaIds;
        }
        
        private void ReconcileMissingPersonas(HashSet<string> personaIds)
        {
            // Each leftover id gets a new entry with DEFAULT_MISSING_RESPONSE_RANK.
            foreach(string id in personaIds)
            {
                Data.Add(new FriendRankData() { 
                    PersonaId = id, 
                    Rank = DEFAULT_MISSING_RESPONSE_RANK 
                });
            }
        }
    }
}
