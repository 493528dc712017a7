/*
 * Keeps the client's list of available quests in step with locally saved progress and a quest
 * server, and handles refreshing, redeeming and reporting metrics for those quests.
 * LoadAvailableQuestsAndSync rebuilds AvailableQuests from saved progression and feature unlock
 * quests, then asks the server for active quests. OnAwardedQuestsReceived merges the reply, drops
 * quests the server no longer lists, sorts the list and schedules the next poll through a
 * coroutine; a failed request schedules a retry instead. Turning a quest in goes through
 * QuestWebRedeemer and ends in OnTurnInComplete, which clears progress, tags the user and sends
 * metrics before removing the quest. AvailableQuests and CurrentSyncRequest are the state these
 * paths share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using BravoNor.Game;
using BravoNor.LocalDataStore;
using UnityEngine;
using Object = UnityEngine.Object;
using BravoNor.Draper;
using BravoNor.Identity;
using BravoNor.Common;
using BravoNor.CopernicusEvents;
using BravoNor.Core.Data;
using BravoNor.Multiplayer.Networking;
using BravoNor.NetworkRequest;
using BravoNor.Progression;
using BravoNor.Inventory;
using BravoNor.Utilities;
using DateTimeUtils = BravoNor.Engine.Utilities.DateTimeUtils;

namespace BravoNor.Quests
{
    public class QuestProviderImpl : QuestProvider
	{
		/// <summary>
		/// Sync request whose completion callback does nothing, used by the timed poll in
		/// WaitAndRefresh, where no caller is waiting for the result.
		/// </summary>
		public class IsolatedSyncRequest : SyncRequest
		{
            public override void OnCompletion(bool success)
            {
            }
        }

        public const string QUEST_DATA_PATH = "Quests/";
        /// <summary>
        /// Hours added to the current time as the next poll time when the server reports a
        /// NextAvailable value that is not in the future.
        /// </summary>
        public const int FAKE_HOUR_DELAY = 3;
        /// <summary>
        /// Minutes until the next poll after a failed active-quests request.
        /// </summary>
        public const int RETRY_DELAY_MINS = 5;
        /// <summary>
        /// Key of the integer property read from GatsClient that sets how many hours must pass
        /// between manual quest refreshes.
        /// </summary>
        public const string REFRESH_TIME_LIMIT_PROPERTY_NAME = "RefreshTimeLimit";
        public const int DEFAULT_REFRESH_TIME_LIMIT = 20; // deprecated
        /// <summary>
        /// Format string appended to the base quests URL; {0} is replaced by the quest id being
        /// refreshed.
        /// </summary>
        public const string REFRESH_QUEST_ENDPOINT = "v1/quest/{0}/refresh";

        /// <summary>
        /// In-memory list of quests the player currently has; after each rebuild or server reply it
        /// is reordered with CompareQuests, so linear quests come first.
        /// </summary>
        protected readonly List<ClientQuestData> AvailableQuests = new List<ClientQuestData>();
        /// <summary>
        /// Handle to the pending WaitAndRefresh coroutine, kept so ScheduleRefresh can stop it
        /// before starting a new one.
        /// </summary>
        protected IEnumerator ServerRefreshCoroutine;

        /// <summary>
        /// Sync request held between GetActiveQuestsFromServer and the server reply; the success
        /// path hands it to SyncQuestProgressSignal, the error path completes it as failed, and
        /// both then clear it.
        /// </summary>
        private SyncRequest CurrentSyncRequest;
        
        [Inject] public QuestDataService QuestDataService { private get; set; }
        [Inject] public HeroesQuestSettings HeroesQuestSettings { private get; set; }
        [Inject] public QuestUtils QuestUtils { private get; set; }
        [Inject] public FeatureUnlockUtils FeatureUnlockUtils { private get; set; }
        [Inject] public UserService UserService { private get; set; }
        [Inject] public QuestProgressProvider QuestProgressProvider { private get; set; }
        [Inject] public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }
        [Inject] public SendCopernicusQuestEventSignal SendCopernicusQuestEventSignal { private get; set; }
        [Inject] public SendCopernicusFuQuestEventSignal SendCopernicusFuQuestEventSignal { private get; set; }
        [Inject] public DateTimeFactory DateTimeFactory { private get; set; }
        [Inject] public NewQuestAvailableSignal NewQuestAvailableSignal { private get; set; }
        [Inject] public QuestAvailabilityUpdatedSignal QuestAvailabilityUpdatedSignal { private get; set; }
        [Inject] public ServerEnvironment ServerEnvironment { private get; set; }
        [Inject] public WebRequestProcessor RequestProcessor { private get; set; }
        [Inject] public WebRequestFactory WebRequestFactory { private get; set; }
        [Inject] public LocalDataProvider LocalDataProvider { private get; set; }
        [Inject] public SendCopernicusGameCurrencyEventSignal SendCopernicusGameCurrencyEventSignal { private get; set; }
        [Inject] public ChannelLogger ChannelLogger { private get; set; }
        [Inject] public GatsClientInterface GatsClient { private get; set; }
        [Inject] public GameConfig GameConfig { private get; set; }
        [Inject] public ShowQuestPopupsSignal ShowQuestPopupsSignal { private get; set; }
        [Inject] public FunnelProgressPersister FunnelProgressPersister { private get; set; }
        [Inject] public DraperAttributesBuilderInterface DraperAttributesBuilder { private get; set; }
        [Inject] public IRoutineRunner RoutineRunner { private get; set; }
        [Inject] public QuestWebRedeemer QuestWebRedeemer { private get; set; }
        [Inject] public SyncQuestProgressSignal SyncQuestProgressSignal { private get; set; }
        /// <summary>
        /// True from the start of a manual refresh until DoServerQuestRefresh gets a success or
        /// error callback.
        /// </summary>
        public bool IsRefreshing { get; private set; }
        public bool IsRequesting { get; private set; }
        /// <summary>
        /// Set by OnGetQuestsError and cleared on the next reply that reaches
        /// OnAwardedQuestsReceived.
        /// </summary>
        public bool RecentError { get; private set; }
        
        public bool IsActive(string questId)
        {
            // Builds a fresh id list on every call, so this is a linear scan over AvailableQuests.
            return GetActiveQuests().Contains(questId);
        }

        public void RefreshQuest(string questId)
        {
            // CanRefresh enforces both the cooldown since the last refresh and the rule that
            // linear quests cannot be refreshed.
            if (!CanRefresh(questId))
            {
                return;
            }

            IsRefreshing = true;
            var questDataIndex = AvailableQuests.IndexOf(GetData(questId));
            // The entry is dropped before the server answers, so the quest disappears even if the
            // request fails; a replacement, if any, comes back through OnAwardedQuestsReceived.
            AvailableQuests.RemoveAt(questDataIndex); // Remove old quest. May get updated with refreshed one.
            // The refresh time is stored and persisted before the request, so the cooldown in
            // CanRefresh starts even when the server call fails.
            LocalDataProvider.GetLocalData().LastQuestRefresh = DateTimeFactory.UtcNow();
            LocalDataProvider.PersistLocalData();
            DoServerQuestRefresh(questId);
        }


	    private void DoServerQuestRefresh(string questId)
		{
			// The Refreshed metric is sent before the request; RefreshQuest has already removed
			// the quest from AvailableQuests, so SendQuestMetrics finds no client data and reports
			// a reward of 0 and a time of 0.
			SendQuestMetrics(questId, CopernicusQuestEventType.Refreshed);
            string url = ServerEnvironment.GetBaseQuestsUrl() + string.Format(REFRESH_QUEST_ENDPOINT, questId);

			Dictionary<string, string> attributes = DraperAttributesBuilder.BuildCurrentAttributes();

			// Posts the current game-state attributes as JSON; both callbacks clear IsRefreshing
			// so the flag cannot stay set after either outcome.
			WebRequest webRequest = WebRequestFactory.CreateSerializedJsonPostRequest<Dictionary<string, string>, AwardedQuests>(url, attributes,
				delegate (AwardedQuests response)
				{
					IsRefreshing = false;
					OnAwardedQuestsReceived(response);
				},
				delegate (ServerErrorResponseDto errorResponse)
				{
					IsRefreshing = false;
					OnRefreshQuestError(errorResponse, questId);
				});
			WebRequestFactory.AddAuthTokenHeaders(webRequest);
			WebRequestFactory.AddVersionsHeaders(webRequest);

			RequestProcessor.Process(webRequest);
		}

		private void OnRefreshQuestError(ServerErrorResponseDto errorResponse, string questId)
		{
            // Only an invalid-parameter error changes local state; every other error code is
            // ignored, and the quest removed in RefreshQuest stays removed.
            if (errorResponse.ErrorCode == ServerErrorResponseDto.ErrorCodes.InvalidParameter)
            {
                // If the server doesn't know about it, clear out the local progress!
                ChannelLogger.LogWarning("QUESTS", "Invalid parameter. Clearing progress for quest " + questId + ".");
                QuestProgressProvider.ClearProgress(questId);
                QuestProgressProvider.PersistPlayerProgress();
            }
		}

		private GetActiveQuestsData CreateGetActiveQuestsData()
		{
			GetActiveQuestsData data = new GetActiveQuestsData();

			// Feature unlock quests are managed locally, so they are subtracted from the server's
			// quota; for example a limit of 3 with 1 feature unlock quest held asks the server for
			// at most 2.
			data.maxQuests = HeroesQuestSettings.GetMaxActiveQuests() - GetNumberOfActiveFeatureUnlockQuests();
			data.gameState = DraperAttributesBuilder.BuildCurrentAttributes();
			
			return data;
		}

        private int GetNumberOfActiveFeatureUnlockQuests()
        {
            int featureUnlockQuestCount = AvailableQuests.Count(q => QuestUtils.IsFeatureUnlockQuest(q.Id));
            return featureUnlockQuestCount;
        }

        /// <summary>
        /// Adds each feature unlock quest that is not waiting to be turned in, marked as linear, or
        /// resets the progress of one already in the list; progress is persisted once at the end,
        /// and only if at least one quest was handled.
        /// </summary>
        private void EnqueueFeatureUnlockQuests(IEnumerable<string> quests)
        {
            var persist = false;
            foreach (var quest in quests)
            {
                QuestProgression.ProgressionState progressionState = QuestUtils.GetUpdatedProgressionState(quest);
                // Quests pending turn-in are skipped so that a finished quest is not added again
                // or reset before it is redeemed.
                if (progressionState != QuestProgression.ProgressionState.PendingTurnIn)
                {
                    persist = true;
                    var data = new ClientQuestData();
                    data.Id = quest;
                    data.LinearProgression = true;
                    UpdateAvailableFeatureUnlockQuest(data, quest);
                }
            }

            if (persist)
            {
                QuestProgressProvider.PersistPlayerProgress();
            }
        }

        /// <summary>
        /// Wraps a single quest id in a list so it goes through the same enqueue path as the
        /// regular feature unlock quests.
        /// </summary>
        public void DebugCheatQueueFeatureUnlockQuest(string questId)
        {
            var quests = new List<string>();
            quests.Add(questId);
            EnqueueFeatureUnlockQuests(quests);
        }

        /// <summary>
        /// Returns a new list of ids in AvailableQuests order; callers such as TurnInPendingQuests
        /// iterate this copy, so removals from AvailableQuests during turn-in do not disturb their
        /// loop.
        /// </summary>
        public List<string> GetActiveQuests()
		{
			List<string> result = new List<string>();
			foreach (ClientQuestData quest in AvailableQuests)
			{
				result.Add(quest.Id);
			}
			return result;
		}

		public bool CanRefresh(string questId)
		{

			// The cooldown is measured from LastQuestRefresh in local data; with a limit of 20
			// hours, a refresh made 19.5 hours ago gives 19.5 < 20 and fails the time test.
			TimeSpan timeSinceLastQuestRefresh = DateTimeFactory.UtcNow() - LocalDataProvider.GetLocalData().LastQuestRefresh;
            // DEFAULT_REFRESH_TIME_LIMIT is passed as the fallback value for the property lookup.
            int hourLimit = GatsClient.GetIntegerProperty(REFRESH_TIME_LIMIT_PROPERTY_NAME, DEFAULT_REFRESH_TIME_LIMIT);
            bool timeTest = timeSinceLastQuestRefresh.TotalHours >= hourLimit;

			// Can't refresh if it is a linear quest
			bool locationTest = (GetData(questId) == null || !GetData(questId).LinearProgression);

			// A quest id not in AvailableQuests passes the linear test, so for such an id only the
			// time test decides.
			return timeTest && locationTest;
		}

        public virtual int GetDisplayedQuestsCount()
		{
			// Caps the count at the configured maximum, so extra quests beyond it are held but not
			// counted for display.
			return Math.Min(AvailableQuests.Count, HeroesQuestSettings.GetMaxActiveQuests());
		}

        public void LoadAvailableQuestsAndSync(SyncRequest syncRequest)
		{
			QuestUtils.MigrateLinearTags();
			// Until this feature is unlocked no quests are loaded, and the sync is reported as
			// successful at once so callers waiting on it are not blocked.
			if (!FeatureUnlockUtils.IsPlantHqUnlocked())
			{
				syncRequest.OnCompletion(success: true);
				return;
			}

			// The order of these steps matters: saved progress is loaded (and pending quests are
			// redeemed) first, legacy feature unlock data is migrated next, feature unlock quests
			// for other worlds are dropped, and only then is AvailableQuests rebuilt and the
			// server asked for active quests.
			List<ClientQuestData> localQuestProgress = LoadInProgressQuests();
            TryMigrateSoftLaunchFeatureUnlockQuestProgress();
			List<string> activeFeatureUnlockQuests = FeatureUnlockUtils.GetFeatureUnlockAvailableQuests();
			RemoveInactiveLocalFeatureUnlockQuests(localQuestProgress, activeFeatureUnlockQuests);
			AddLocalQuestsToAvailableQuests(localQuestProgress, activeFeatureUnlockQuests);

            GetActiveQuestsFromServer(syncRequest);
		}

		/// <summary>
		/// Walks all saved progressions: quests not pending turn-in are returned for the list,
		/// while pending ones are sent for redemption and left out; redemption errors are ignored.
		/// </summary>
		private List<ClientQuestData> LoadInProgressQuests()
		{
			var result = new List<ClientQuestData>();

			QuestProgress progress = QuestProgressProvider.GetAllPlayerProgress();
			foreach (QuestProgression questProgress in progress.Progression)
			{
                var questId = questProgress.QuestData.Id;

                if (QuestUtils.GetUpdatedProgressionState(questId) != QuestProgression.ProgressionState.PendingTurnIn )
                {
                    // A deprecated quest is still added to the result; it is sent for redemption
                    // as well, and OnTurnInComplete acts on it only if it is in AvailableQuests
                    // when the callback runs.
                    if (IsDeprecatedQuest(questProgress.QuestData))
                    {
						QuestWebRedeemer.RedeemQuest(questId,
							onSuccess: delegate
							{
								OnTurnInComplete(questId);
							},
							onError: delegate (ServerErrorResponseDto doNothingOnFail) { });
                    }
                    result.Add(questProgress.QuestData);
                }
                else
                {
					QuestWebRedeemer.RedeemQuest(questId,
						onSuccess: delegate
						{
							OnTurnInComplete(questId);
						},
						onError: delegate (ServerErrorResponseDto doNothingOnFail) { });
                }
			}
			return result;
		}

		/// <summary>
		/// Soft launch version (prior to v.23) of feature unlock quests were not categorized as linear, which stored progress into QuestProgression's EventProgressions.
		/// Post v.23 version of client has the Progress stored into the UserTag instead.
		/// This method converts in-progress soft launch feature unlock quests into the v.23 equivalent for those players still in the process of completing soft launch feature unlock quests.
		/// </summary>
        private void TryMigrateSoftLaunchFeatureUnlockQuestProgress()
		{
            var isMigrated = false;
			QuestProgress progress = QuestProgressProvider.GetAllPlayerProgress();
            foreach (var questProgress in progress.Progression)
            {
                var questId = questProgress.QuestData.Id;
                if (QuestUtils.IsFeatureUnlockQuest(questId))
                {
                    // The |= operator evaluates both calls on every pass, so progress and
                    // completion are each migrated even when the other has already changed
                    // something.
                    isMigrated |= MigrateProgressData(questProgress, questId);
                    isMigrated |= MigrateCompletionData(questId);
                }
            }

            // The user data is saved once after the loop, and only if any tag was written.
            if (isMigrated)
            {
                UserService.Save();
            }
        }

        /// <summary>
        /// Copies the value of each legacy event progression named "FeatureUnlock" into the
        /// FeatureUnlockProgress tag when it is positive and the tag is not already positive; for
        /// example a progress of 120 with a tag value of 0 writes 120 and returns true.
        /// </summary>
        private bool MigrateProgressData(QuestProgression questProgress, string questId)
        {
            var isMigrated = false;

            // Migrate any progress data
            for (var i = 0; i < questProgress.EventProgressions.Count; i++)
            {
                var questName = questProgress.EventProgressions[i].EventName;
                var questProgressValue = questProgress.EventProgressions[i].Progress;

                var legacyQuestDataExists = questName == "FeatureUnlock";
                var questInProgress = questProgressValue > 0;
                var alreadyMigrated = UserService.GetTagValue(DynamicTagType.FeatureUnlockProgress, questId) > 0;

                if (legacyQuestDataExists && questInProgress && !alreadyMigrated)
                {
                    UserService.Tag(DynamicTagType.FeatureUnlockProgress, questId, questProgressValue);
                    isMigrated = true;
                }
            }

            return isMigrated;
        }

        /// <summary>
        /// Writes a completion tag value of 1 for a quest that is pending turn-in and has no
        /// positive completion tag yet; returns whether a tag was written.
        /// </summary>
        private bool MigrateCompletionData(string questId)
        {
            var isMigrated = false;

            // Migrate any quest completion data
            var questIsCompleted = QuestUtils.GetUpdatedProgressionState(questId) == QuestProgression.ProgressionState.PendingTurnIn;
            var alreadyMigrated = UserService.GetTagValue(DynamicTagType.FeatureUnlockCompletion, questId) > 0;
            if (questIsCompleted && !alreadyMigrated)
            {
                UserService.Tag(DynamicTagType.FeatureUnlockCompletion, questId, 1);
                isMigrated = true;
            }

            return isMigrated;
        }

        private void RemoveInactiveLocalFeatureUnlockQuests(List<ClientQuestData> localQuests, List<string> activeFeatureUnlockQuests)
        {
            // Clear progress on Feature unlock quests from a different world than the currently active world
            for (var i = localQuests.Count - 1; i >= 0; i--)
			{
                var localQuestId = localQuests[i].Id;
                // Only feature unlock quests are removed here; ordinary quests not in the active
                // list are kept.
                var localQuestIsInactiveFeatureUnlockQuest = !activeFeatureUnlockQuests.Contains(localQuestId) && QuestUtils.IsFeatureUnlockQuest(localQuestId);
                if (localQuestIsInactiveFeatureUnlockQuest)
                {
                  QuestProgressProvider.ClearProgress(localQuestId);
                  localQuests.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Rebuilds AvailableQuests from scratch: local quests first, then feature unlock quests
        /// through EnqueueFeatureUnlockQuests, which adds missing ones and resets those already
        /// present, and finally sorts linear quests to the front.
        /// </summary>
        private void AddLocalQuestsToAvailableQuests(IEnumerable<ClientQuestData> localQuestProgress, IEnumerable<string> activeFeatureUnlockQuests)
        {
            AvailableQuests.Clear();
			AvailableQuests.AddRange(localQuestProgress);
			EnqueueFeatureUnlockQuests(activeFeatureUnlockQuests);
			MyBadSort(AvailableQuests, CompareQuests);
        }

		public void GetActiveQuestsFromServer(SyncRequest syncRequest)
		{
			// Any earlier unanswered sync request is replaced here, so only the latest request is
			// completed or handed on when a reply arrives.
			CurrentSyncRequest = syncRequest;

			// The request body depends on AvailableQuests, so the local list must be rebuilt
			// before this call for the feature unlock count to be right.
			GetActiveQuestsData requestBody = CreateGetActiveQuestsData();
			QuestWebRedeemer.GetActiveQuests(requestBody, OnAwardedQuestsReceived, OnGetQuestsError);
            IsRequesting = true;
        }

		public void DebugCheatAssignQuest(string questId)
		{
			// The cheat URL carries the quest id and the minutes until the next quest, taken as
			// whole minutes from QuestDataService; the reply goes through the normal
			// awarded-quests handler.
			string url = ServerEnvironment.GetBaseQuestsUrl() + string.Format("v1/cheat?questId={0}&minutesTillNext={1}", questId, (int)QuestDataService.NextQuestTime().TotalMinutes);
			WebRequest webRequest = WebRequestFactory.CreateSerializedJsonPostRequest<AwardedQuests>(url, OnAwardedQuestsReceived,
				delegate (ServerErrorResponseDto errorResponse) {});
			WebRequestFactory.AddAuthTokenHeaders(webRequest);
			WebRequestFactory.AddVersionsHeaders(webRequest);
			RequestProcessor.Process(webRequest);
		}

		public void DebugCheatSetNextAvailableMinutes(int minutesTillNext, Action<ServerErrorResponseDto> onErrorAction)
		{
			// Only sets the server's next-available delay; the reply is merged like any other
			// awarded-quests response, and errors go to the caller's action.
			string url = ServerEnvironment.GetBaseQuestsUrl() + string.Format("v1/cheat?minutesTillNext={0}", minutesTillNext);
			WebRequest webRequest = WebRequestFactory.CreateSerializedJsonPostRequest<AwardedQuests>(url, OnAwardedQuestsReceived, onErrorAction);
			WebRequestFactory.AddAuthTokenHeaders(webRequest);
			WebRequestFactory.AddVersionsHeaders(webRequest);

			RequestProcessor.Process(webRequest);
		}
		
		public void DebugCheatEnableRefresh()
		{
			int refreshLimit = GatsClient.GetIntegerProperty(REFRESH_TIME_LIMIT_PROPERTY_NAME, DEFAULT_REFRESH_TIME_LIMIT);
			var localData = LocalDataProvider.GetLocalData();
			// Moves the last refresh time back by exactly the current limit, so CanRefresh's time
			// test (TotalHours >= limit) passes at once.
			localData.LastQuestRefresh = DateTimeFactory.UtcNow().AddHours(-refreshLimit);
			LocalDataProvider.PersistLocalData();
		}

		public void OnAwardedQuestsReceived(AwardedQuests quests)
		{
			// The error flag is cleared even for a null response; a null response then leaves
			// IsRequesting, CurrentSyncRequest and the refresh schedule unchanged.
			RecentError = false;
			if (quests == null)
			{
				return;
			}

			// New quests are added before inactive ones are removed and the list is sorted, so the
			// sorted list reflects the full server reply.
			CreateQuestsFromServerResponse(quests);
			RemoveInactiveQuests(AvailableQuests, quests);
			MyBadSort(AvailableQuests, CompareQuests);
			PrintAvailableQuests();
			
			// Both values are epoch milliseconds and only the sign of the difference is used: zero
			// or less means the server time is not in the future.
			var secondsTilNext = quests.NextAvailable - DateTimeUtils.ToEpochTimeMillis(DateTimeFactory.UtcNow());
			if ( secondsTilNext <= 0 )
			{
                ChannelLogger.LogWarning("QUESTS", "Recieved quests.NextAvailable time that is in the past.");
				// For example, a past NextAvailable is replaced with the current time plus 3
				// hours, so the poll below is not scheduled at once.
				quests.NextAvailable = (long)DateTimeUtils.ToEpochTimeMillis( DateTimeFactory.UtcNow().AddHours(FAKE_HOUR_DELAY) );
			}
			QuestDataService.SetRefreshTime( quests.NextAvailable );

			IsRequesting = false;
			QuestAvailabilityUpdatedSignal.Dispatch();
			
			// The pending sync request is passed on to the progress sync rather than completed
			// here, and cleared so it is dispatched only once.
			if (CurrentSyncRequest != null)
			{
				SyncQuestProgressSignal.Dispatch(CurrentSyncRequest);
				CurrentSyncRequest = null;
			}
			
			// Quest popups are only requested while no game is in progress.
			if (!GameConfig.IsGameInProgress)
			{
				ShowQuestPopupsSignal.Dispatch();
			}

			// The next poll uses QuestDataService's remaining time, which was just set from
			// NextAvailable.
			ScheduleRefresh( (float) QuestDataService.NextQuestTime().TotalSeconds);
		}

		/// <summary>
		/// Turns each known server quest into client data with its claim token, gem reward and a
		/// start time of now; quests already in the list keep their existing entry and start time.
		/// </summary>
		private void CreateQuestsFromServerResponse(AwardedQuests quests)
		{
			foreach (IndividualQuest q in quests.Quests)
			{
				if (QuestDataService.Exists(q.Id))
				{
                    var questInLinearProgression = QuestUtils.IsInLinearProgression(q.Id);
					var data = new ClientQuestData
					{
						Claim = q.ClaimToken,
						Reward = q.Rewards.gems,
                        Id = q.Id,
                        LinearProgression = questInLinearProgression,
                        UtcStartTime = DateTimeFactory.UtcNow()
                    };

					if (QuestIsNew(data))
					{
						AddQuest(data);
					}
				}
				else
				{
					ChannelLogger.LogWarning("QUESTS", "Attempting to refresh unknown quest: " + q.Id);
                    // An id with no local quest data triggers a server refresh of that id, whose
                    // reply comes back through OnAwardedQuestsReceived.
                    DoServerQuestRefresh(q.Id);
				}
			}
		}

        // Updated when got response from server
		private void RemoveInactiveQuests(List<ClientQuestData> availableQuests, AwardedQuests quests)
		{
            // Walks backwards so removals do not skip entries; a quest is dropped and its progress
            // cleared only when the server no longer lists it and it is not a locally managed
            // feature unlock quest.
            for (var i = availableQuests.Count - 1; i >= 0; i--)
			{
				var availableQuestId = availableQuests[i].Id;

                var isNotInServerResponse = !IsQuestActive(quests, availableQuestId);
                var itIsNotAlsoAvailableLocally = !QuestUtils.IsFeatureUnlockQuest(availableQuestId);
				if (isNotInServerResponse && itIsNotAlsoAvailableLocally)
				{
					QuestProgressProvider.ClearProgress(availableQuestId);
					availableQuests.RemoveAt( i );
				}
			}
		}

		private bool IsQuestActive(AwardedQuests quests, string questId)
		{
            for (var i = 0; i < quests.Quests.Count; i++)
			{
				if (quests.Quests[i].Id == questId)
				{
					return true;
				}
            }

            return false;
        }

        public void OnGetQuestsError(ServerErrorResponseDto errorResponse)
        {
            // The waiting sync request is completed as failed before logging, and cleared so it is
            // not also handed on by a later successful reply.
            if (CurrentSyncRequest != null)
            {
                CurrentSyncRequest.OnCompletion(success: false);
                CurrentSyncRequest = null;
            }
            RecentError = true;
            ChannelLogger.LogError("QUESTS", "Error getting active quests: " + errorResponse.ErrorCode + ": " + errorResponse.ErrorDetail);
            // For example, an error now sets the refresh time to now plus 5 minutes, and the poll
            // is scheduled from that time.
            long retryTime = (long)DateTimeUtils.ToEpochTimeMillis(DateTimeFactory.UtcNow().AddMinutes(RETRY_DELAY_MINS));
            QuestDataService.SetRefreshTime(retryTime);
            ScheduleRefresh((float)QuestDataService.NextQuestTime().TotalSeconds);
        }

        private void ScheduleRefresh(float secsToWait)
		{
			// Stopping the previous coroutine keeps at most one timed poll pending; each new
			// schedule replaces the old one.
			if (ServerRefreshCoroutine != null)
			{
				RoutineRunner.StopCoroutine(ServerRefreshCoroutine);
			}
			ServerRefreshCoroutine = WaitAndRefresh(secsToWait);
			RoutineRunner.StartCoroutine( ServerRefreshCoroutine );
		}

		/// <summary>
		/// Waits against DateTimeFactory time instead of one long WaitForSeconds, checking once a
		/// second, so the poll fires once that clock reaches the target; a zero or negative wait
		/// skips the loop and polls at once.
		/// </summary>
		private IEnumerator WaitAndRefresh(float secondsToWait)
		{
			var startTime = DateTimeFactory.UtcNow();
			var targetDateTime = startTime.AddSeconds(secondsToWait);

			while (targetDateTime.Subtract(DateTimeFactory.UtcNow()) > TimeSpan.Zero)
			{
				yield return new WaitForSeconds(1);
			}
			// The isolated request does nothing on completion, so the timed poll runs the normal
			// reply handling without reporting to any caller.
			GetActiveQuestsFromServer( new IsolatedSyncRequest{LevelRequired = SyncLevelRequired.AlwaysTry} );
		}

		/// <summary>
		/// Repeats passes over the list, swapping adjacent pairs that compare greater than 0, until
		/// a pass makes no swap; pairs that compare as 0 never swap, so their order is kept, and a
		/// list of zero or one element takes a single empty pass.
		/// </summary>
		private void MyBadSort(List<ClientQuestData> list, Comparison<ClientQuestData> comparer)
		{
			bool sorted;
			do
			{
				sorted = true;
				for (int i = 0; i < list.Count - 1; i++)
				{
					ClientQuestData temp_1 = list[i];
					ClientQuestData temp_2 = list[i + 1];
					if (comparer(temp_1, temp_2) > 0)
					{
						sorted = false;
						list[i + 1] = temp_1;
						list[i] = temp_2;
					}
				}
			} while (!sorted);
		}

		/// <summary>
		/// Linear quests come before non-linear ones; when both match on that, an id starting with
		/// "F" comes first, and otherwise the pair is equal. For example, a linear "Q1" against a
		/// non-linear "F2" returns -1, so "Q1" stays first.
		/// </summary>
		private int CompareQuests(ClientQuestData quest1, ClientQuestData quest2)
		{
			if (quest1.LinearProgression && !quest2.LinearProgression)
			{
				return -1;
			}
			if (!quest1.LinearProgression && quest2.LinearProgression)
			{
				return 1;
			}
			if (quest1.Id.StartsWith("F"))
			{
				return -1;
			}
			if (quest2.Id.StartsWith("F"))
			{
				return 1;
			}

			return 0;
		}

		private void PrintAvailableQuests()
		{
			// The builder is passed as a method group rather than called here.
			ChannelLogger.LogVerbose("QUESTS", GenerateDebugStringForAvailableQuests);
		}

		/// <summary>
		/// Marked private instead of protected, so it only will run if the PrintAvailableQuests method is called
		/// </summary>
		private string GenerateDebugStringForAvailableQuests()
		{
			// Produces text such as "Available (2):A(Linear,<state>), B(Random,<state>)", with the
			// state taken from QuestUtils.
			StringBuilder sb = new StringBuilder("Available (").Append(AvailableQuests.Count).Append("):");
			for (int i = 0; i < AvailableQuests.Count; i++)
			{
				ClientQuestData quest = AvailableQuests[i];
				sb.Append(quest.Id).Append("(").Append(quest.LinearProgression ? "Linear" : "Random").Append(",").Append(QuestUtils.GetUpdatedProgressionState(quest.Id)).Append(")");
				if (i < AvailableQuests.Count - 1)
				{
					sb.Append(", ");
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// A new quest is added; an existing one has its local feature unlock progress reset
		/// instead. Either way, progress is then recorded from the FeatureUnlockProgress user tag,
		/// so that tag is what sets the recorded progress.
		/// </summary>
		private void UpdateAvailableFeatureUnlockQuest(ClientQuestData data, string quest)
		{
			if (QuestIsNew(data))
			{
				AddQuest(data);
			}
			else
			{
				QuestProgressProvider.ResetLocalFeatureUnlockProgress(quest);
			}

			var featureUnlockSecondsPlayed = UserService.GetTagValue(DynamicTagType.FeatureUnlockProgress, quest);
			QuestProgressProvider.RecordPlayerProgress(quest, "FeatureUnlock", featureUnlockSecondsPlayed);
		}
		
		private bool QuestIsNew(ClientQuestData data)
		{
			// Quests are matched only by id, so a second entry with the same id counts as already
			// present.
			return AvailableQuests.Find(quest => quest.Id == data.Id) == null;
		}

		private void AddQuest(ClientQuestData data)
		{
			// The quest is added to the list before metrics are sent, so SendQuestMetrics finds
			// its client data and can report its reward and start time.
			AvailableQuests.Add(data);
			QuestProgressProvider.CreateQuestProgression(data);
			NewQuestAvailableSignal.Dispatch(data.Id);
			SendQuestMetrics(data.Id, CopernicusQuestEventType.Issued);
		}

        public virtual bool IsDeprecatedQuest(ClientQuestData questData)
        {
            // Non-linear and feature unlock quests are never treated as deprecated; only linear
            // quests are checked against the active progression.
            if (!questData.LinearProgression || QuestUtils.IsFeatureUnlockQuest(questData.Id))
            {
                return false;
            }

            var progression = HeroesQuestSettings.GetActiveLocalQuestProgression();
            if (progression == null)
            {
                // If the progression is null, it means that the current world in data provider doesnt match the quests
                return true;
            }
            return !QuestUtils.IsInLinearProgression(questData.Id);
        }

        public int GetQuestReward(string questId)
        {
	        var quest = AvailableQuests.Find(q => q.Id == questId);
	        // Returns 0 when the quest is not in AvailableQuests.
	        return quest?.Reward ?? 0;
        }

        public void TurnInPendingQuests()
        {
            foreach (var questId in GetActiveQuests())
            {
                // RedeemQuest skips quests that are not pending turn-in, so calling it for every
                // active quest only redeems the finished ones.
                RedeemQuest(questId);
            }
        }

        public void RedeemQuest(string questId)
        {
            ChannelLogger.LogVerbose("QUESTS", string.Format("Attempting to turn in {0}. Status: {1}", questId,
                QuestUtils.GetUpdatedProgressionState(questId)));

            var questData = GetData(questId);
            // Redeems only quests that are in AvailableQuests and pending turn-in; any other call
            // just logs.
            if (questData != null && QuestUtils.GetUpdatedProgressionState(questId) == QuestProgression.ProgressionState.PendingTurnIn)
            {
                if (QuestUtils.IsFeatureUnlockQuest(questId))
                {
                    // After a feature unlock quest is redeemed, the unlock is recorded and the
                    // next available feature unlock quests are enqueued.
                    QuestWebRedeemer.RedeemClientQuest(questId,
                        onSuccess: delegate
                        {
                            OnTurnInComplete(questId);
                            FeatureUnlockUtils.RecordFeatureUnlocked(questId);
                            EnqueueFeatureUnlockQuests(FeatureUnlockUtils.GetFeatureUnlockAvailableQuests());
                        });
                }
                else
                {
                    QuestWebRedeemer.RedeemQuest(questId,
						onSuccess: delegate { OnTurnInComplete(questId); },
						onError: delegate (ServerErrorResponseDto doNothingOnFail) { });
                }
            }
        }

		private void OnTurnInComplete(string questId)
		{
			// Callbacks can arrive for quests no longer in the list; those are ignored.
			var completedQuest = AvailableQuests.Find(q => q.Id == questId);
			if (completedQuest == null)
			{
				return;
			}

			QuestProgressProvider.ClearProgress(questId);
			QuestProgressProvider.PersistPlayerProgress();

			if (completedQuest.LinearProgression)
			{
				UserService.Tag(DynamicTagType.LinearQuestCompletions, questId, 1);
				UserService.Save();
			}
			
			// Metrics are sent before the quest is removed, because both metric methods look up
			// the quest with GetData; SendGameCurrencyMetrics reads the reward from that lookup
			// without a null check.
			SendGameCurrencyMetrics(questId);
			SendQuestMetrics(questId, CopernicusQuestEventType.Completed);
            UserService.Tag(UserTag.TotalQuestCompletions, 1);

            // The quest is removed only after progress is cleared, tags are written and metrics
            // are sent; the availability signal then tells listeners the list has changed.
            AvailableQuests.Remove(AvailableQuests.Find(q => q.Id == questId));
			QuestAvailabilityUpdatedSignal.Dispatch();
		}

		private ClientQuestData GetData(string questId)
		{
			return AvailableQuests.Find(data => data.Id == questId);
		}

        /// <summary>
        /// Expects the quest to be in AvailableQuests; balances are computed as if the reward were
        /// already added, for example 50 total gems and a reward of 10 give a balance after the
        /// event of 60, while purchased gems stay the same.
        /// </summary>
        private void SendGameCurrencyMetrics(string questId)
		{
			var questData = GetData(questId);

			if (questData.Reward != 0)
			{
				PlayerInventory inventory = PlayerInventoryHolder.GetLocalPlayerInventory();

				CopernicusGameCurrencyEvent gameCurrencyEvent = new CopernicusGameCurrencyEvent
				{
					Amount = questData.Reward,
					CurrentBalanceAfterEvent = inventory.GetTotalGems() + questData.Reward,
					TotalGrindGemsBalanceAfterEvent = inventory.GemsEarned + questData.Reward,
					TotalPurchasedGemsBalanceAfterEvent = inventory.GemsPurchased,
					Source = CopernicusGameCurrencySource.QuestComplete,
					Type = CopernicusGameCurrencyType.Gem,
					SubType = string.Empty
				};
				SendCopernicusGameCurrencyEventSignal.Dispatch(gameCurrencyEvent);
			}
		}

		public virtual void SendQuestMetrics(string questId, CopernicusQuestEventType eventType)
		{
            var clientData = GetData(questId);
            QuestConfig questConfig = null;
            // An unknown quest config only logs a warning; questConfig stays null and the metric
            // is still sent with placeholder text.
            try
            {
                questConfig = QuestDataService.GetQuest(questId);
            }
            catch (MissingJsonException)
            {
                ChannelLogger.LogWarning("QUESTS", "Sending metrics for unknown quest: " + questId);
            }

            DateTime now = DateTimeFactory.UtcNow();
            // Without client data the start time is now, so the time to complete is 0; a quest
            // started 150 seconds earlier reports 150.
            DateTime startTime = clientData == null ? DateTimeFactory.UtcNow() : clientData.UtcStartTime;
            int deltaT = (int)(now - startTime).TotalSeconds;

            // Feature unlock quests send a funnel event in addition to the standard quest event.
            if (questConfig != null && QuestUtils.IsFeatureUnlockQuest(questConfig))
            {
                DispatchFunnelQuestEvent(questId, questConfig, deltaT, eventType);
            }
            DispatchStandardQuestEvent(questId, questConfig, clientData, deltaT, eventType);
		}

	    private void DispatchFunnelQuestEvent(string questId, QuestConfig questConfig, int deltaT, CopernicusQuestEventType eventType)
	    {
	        var funnelNumber = FeatureUnlockUtils.GetQuestFunnelNumber(questId);
	        var funnelPersistence = FunnelProgressPersister.LoadOrCreate();
	        // Each funnel number is sent at most once per persisted state, for any event type:
	        // with a last completed value of 3, a quest with funnel number 3 is skipped and number
	        // 4 is sent.
	        if (funnelNumber <= funnelPersistence.LastCompletedFunnelEvent)
	        {
	            return;
	        }
	        
	        var fuQuestEvent = new CopernicusFuQuestEvent
	        {
	            QuestID = questId,
	            QuestName = questConfig.Title,
	            QuestDescription = questConfig.Description,
	            FunnelNumber = funnelNumber,
	            RewardType = "feature",
	            TimeToComplete = deltaT,
	            EventType = eventType.ToString()
	        };
	        
            // The funnel state is written before the event is dispatched, and the time spent on
            // the current event is reset to 0.
            funnelPersistence.LastCompletedFunnelEvent = funnelNumber;
            funnelPersistence.TimeSpentSoFarOnCurrentEvent = 0;
            FunnelProgressPersister.Write(funnelPersistence);
            SendCopernicusFuQuestEventSignal.Dispatch(fuQuestEvent);
	    }

	    private void DispatchStandardQuestEvent(string questId, QuestConfig questConfig, ClientQuestData questData, int deltaT, CopernicusQuestEventType eventType)
        {
            // Missing config or client data leads to "unknown" text and a reward amount of 0
            // instead of failing.
            var metric = new CopernicusQuestEvent
            {
                QuestID = questId,
                QuestName = questConfig == null ? "unknown" : questConfig.Title,
                QuestDescription = questConfig == null ? "unknown" : questConfig.Description,
                RewardType = "gems",
                RewardAmount = questData == null ? 0 : questData.Reward,
                TimeToComplete = deltaT,
                EventType = eventType.ToString()
            };

            SendCopernicusQuestEventSignal.Dispatch(metric);
		}
	}
}
