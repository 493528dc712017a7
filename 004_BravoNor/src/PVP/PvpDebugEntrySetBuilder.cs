/*
 * Builds the "PVP/..." debug menu entries. Each entry pairs a path string with a node whose
 * callbacks change cheat config, stored PvpData, logging thresholds, the AI flag, or the
 * multiplayer URL. Several entries and callbacks resolve instances through InjectionBinder, which
 * is set only by BuildSetWithInjectionBinder, so that method is the entry point. The URL and the
 * logging flag are kept in PlayerPrefs and survive restarts.
 */
using System.Collections.Generic;
using Assets.Scripts.Utilities;
using BravoNor.Application;
using BravoNor.Cheats;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Game;
using BravoNor.GameOver;
using BravoNor.Multiplayer.Config;
using BravoNor.Social;
using BravoNor.UI;
using BravoNor.Utilities;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.Events;

namespace BravoNor.PVP
{
	public class PvpDebugEntrySetBuilder : DebugEntrySetBuilder
	{
		/// <summary>
		/// PlayerPrefs key under which each URL chosen from this menu is stored.
		/// </summary>
		public const string PVP_URL_KEY = "pvpUrlKey";
		/// <summary>
		/// PlayerPrefs int key. 1 means verbose PVP logging was last turned on. Any other value,
		/// including an unset key (GetInt returns 0), means off.
		/// </summary>
		private const string PVP_LOGGING = "allThePvpLoggings";

		[Inject] public ResourceInstantiator Instantiator { private get; set; }
		[Inject] public ChannelLogger ChannelLogger { private get; set; }
		[Inject] public PvpSelectionPersister SelectionPersister { private get; set; }
		[Inject] public ShowManualChallengeScreenSignal ShowManualChallengeScreenSignal { private get; set; }
		[Inject] public DebugConfig CheatsConfig { private get; set; }
		[Inject] public PvpDataService PvpDataService { private get; set; }

		/// <summary>
		/// Assigned only in BuildSetWithInjectionBinder. It must be set before the entries that
		/// resolve instances are built or clicked.
		/// </summary>
		private IInjectionBinder InjectionBinder;

		/// <summary>
		/// The order of these calls is the order in which the entries appear in the returned list.
		/// </summary>
		public List<KeyValuePair<string, DebugEntryNode>> BuildSet()
		{
			List<KeyValuePair<string, DebugEntryNode>> newSet = new List<KeyValuePair<string, DebugEntryNode>>();
			AddUrlInputNode(newSet);
			AddTogglePvpLogging(newSet);
			AddTogglePvpAi(newSet);
			AddClearModeSelection(newSet);
			AddSendAppBackgroundedEvent(newSet);
			AddStars(newSet);
			AddStreakStars(newSet);
			AddRank(newSet);
			AddTestUrl(newSet);
			AddStarRewardCheat(newSet);
			AddManualChallengeCheat(newSet);
			AddForcedRetries(newSet);
			return newSet;
		}

		/// <summary>
		/// Adds two int fields seeded with the current forced retry counts. Each edit writes the
		/// new value straight back to DebugConfig.
		/// </summary>
		private void AddForcedRetries(List<KeyValuePair<string, DebugEntryNode>> builtSet)
		{
			IntDataDebugEntryNode pollingNode = new IntDataDebugEntryNode();
			pollingNode.ValueChangedSignal.AddListener(ChangeForcedPollingRetryCount);
			pollingNode.Data = CheatsConfig.ForcedPvpPollingRetries;
			PushEntry(builtSet, "PVP/Forced Polling Retries", pollingNode);

			IntDataDebugEntryNode sendingNode = new IntDataDebugEntryNode();
			sendingNode.ValueChangedSignal.AddListener(ChangeForcedSendingRetryCount);
			sendingNode.Data = CheatsConfig.ForcedPvpSendingRetries;
			PushEntry(builtSet, "PVP/Forced Sending Retries", sendingNode);
		}

		private void ChangeForcedSendingRetryCount(int value)
		{
			CheatsConfig.ForcedPvpSendingRetries = value;
		}

		private void ChangeForcedPollingRetryCount(int value)
		{
			CheatsConfig.ForcedPvpPollingRetries = value;
		}

		private void AddManualChallengeCheat(List<KeyValuePair<string, DebugEntryNode>> builtSet)
		{
			NotifierDebugEntryNode challengeNode = new NotifierDebugEntryNode();
			// The signal's Dispatch method is bound directly, so each click dispatches
			// ShowManualChallengeScreenSignal with no extra step.
			challengeNode.Clicked.AddListener(ShowManualChallengeScreenSignal.Dispatch);
			PushEntry(builtSet, "PVP/Manual Challenge", challengeNode);
		}

		private void AddStarRewardCheat(List<KeyValuePair<string, DebugEntryNode>> builtSet)
		{
			NotifierDebugEntryNode showReward = new NotifierDebugEntryNode();
			showReward.Clicked.AddListener(ShowStarReward);
			PushEntry(builtSet, "PVP/Show Star Reward Screen", showReward);
		}

		private void ShowStarReward()
		{
			// The signal is resolved at click time, not when the menu is built.
			var signal = InjectionBinder.GetInstance<ShowStarRewardsScreenSignal>();
			signal.Dispatch();
		}

		private void AddStars(List<KeyValuePair<string, DebugEntryNode>> builtSet)
		{
			IntDataDebugEntryNode starNode = new IntDataDebugEntryNode();
			starNode.ValueChangedSignal.AddListener(SetPvpStars);
			// The field shows Stars as they were when the menu was built. Changes made elsewhere
			// later do not refresh it.
			starNode.Data = PvpDataService.GetPvpData().Stars;
			PushEntry(builtSet, "PVP/Stars", starNode);
		}

		private void AddStreakStars(List<KeyValuePair<string, DebugEntryNode>> builtSet)
		{
			IntDataDebugEntryNode streakNode = new IntDataDebugEntryNode();
			streakNode.ValueChangedSignal.AddListener(SetPvpStreakStars);
			streakNode.Data = PvpDataService.GetPvpData().StreakStars;
			PushEntry(builtSet, "PVP/StreakStars", streakNode);
		}

		private void SetPvpStars(int stars)
		{
			var data = PvpDataService.GetPvpData();
			// Builds a new PvpData that copies Rank and StreakStars from the current data. For
			// example, {Rank 3, Stars 2, StreakStars 1} with an input of 5 becomes {3, 5, 1}.
			// UpdatePvpData then keeps the old object as previous, writes the new one, and
			// dispatches PvpDataChangedSignal.
			var newData = new PvpData {Rank = data.Rank, Stars = stars, StreakStars = data.StreakStars};
			PvpDataService.UpdatePvpData(newData);
		}

		private void SetPvpStreakStars(int streakStars)
		{
			var data = PvpDataService.GetPvpData();
			// Sets StreakStars on the cached object that GetPvpData returns, so later readers of
			// the service see the new value.
			data.StreakStars = streakStars;
		}

		private void AddRank(List<KeyValuePair<string, DebugEntryNode>> builtSet)
		{
			IntDataDebugEntryNode rankNode = new IntDataDebugEntryNode();
			rankNode.ValueChangedSignal.AddListener(SetPvpRank);
			rankNode.Data = PvpDataService.GetPvpData().Rank;
			PushEntry(builtSet, "PVP/Rank", rankNode);
		}

		private void SetPvpRank(int rank)
		{
			var data = PvpDataService.GetPvpData();
			// Same copy-and-update pattern as SetPvpStars, replacing only Rank.
			var newData = new PvpData {Rank = rank, Stars = data.Stars, StreakStars = data.StreakStars};
			PvpDataService.UpdatePvpData(newData);
		}

		private void AddSendAppBackgroundedEvent(List<KeyValuePair<string, DebugEntryNode>> builtSet)
		{
			NotifierDebugEntryNode backgroundNode = new NotifierDebugEntryNode();
			backgroundNode.Clicked.AddListener(SendAppBackgroundedEvent);
			PushEntry(builtSet, "PVP/Send AppPause Event", backgroundNode);
		}

		private void SendAppBackgroundedEvent()
		{
			var signal = InjectionBinder.GetInstance<AppPauseStatusChangedSignal>();
			// Dispatches true, the same value a real pause would report. The signal is resolved at
			// click time.
			signal.Dispatch(true);
		}

		private void AddClearModeSelection(List<KeyValuePair<string, DebugEntryNode>> builtSet)
		{
			NotifierDebugEntryNode showReward = new NotifierDebugEntryNode();
			showReward.Clicked.AddListener(ClearModeSelection);
			PushEntry(builtSet, "PVP/Reset Selections", showReward);
		}

		private void ClearModeSelection()
		{
			SelectionPersister.ResetSelections();
		}

		private void AddTogglePvpAi(List<KeyValuePair<string, DebugEntryNode>> builtSet)
		{
			// The toggle starts from GameConfig's current LocalPlayerIsAI. ToggleAi resolves
			// GameConfig again on each change.
			GameConfig gameConfig = InjectionBinder.GetInstance<GameConfig>();

			ToggleDebugEntryNode toggleNode = new ToggleDebugEntryNode(gameConfig.LocalPlayerIsAI);
			toggleNode.ValueChangedSignal.AddListener(ToggleAi);
			PushEntry(builtSet, "PVP/AI Enabled", toggleNode);
		}

		private void AddTestUrl(List<KeyValuePair<string, DebugEntryNode>> builtSet)
		{
			// The toggle starts off on every build, whatever URL is currently set.
			ToggleDebugEntryNode toggleNode = new ToggleDebugEntryNode(false);
			toggleNode.ValueChangedSignal.AddListener(ToggleTestUrl);
			PushEntry(builtSet, "PVP/TestEnv", toggleNode);
		}

		private void ToggleTestUrl(bool enabled)
		{
			// Only switching the toggle on has an effect. Switching it off leaves the current URL
			// in place.
			if (true == enabled)
			{
				UpdateUrl("https://test-server.example");
			}
		}

		private void UpdateUrl(string url)
		{
			MultiplayerUrlFactory urlFactory = InjectionBinder.GetInstance<MultiplayerUrlFactory>();
			urlFactory.SetUrl(url);
			// The URL is applied to the factory now and also saved, for reads of PVP_URL_KEY.
			PlayerPrefs.SetString(PVP_URL_KEY, url);
		}

		private void ToggleAi(bool aiEnabled)
		{
			GameConfig gameConfig = InjectionBinder.GetInstance<GameConfig>();
			gameConfig.LocalPlayerIsAI = aiEnabled;
		}

		private void AddTogglePvpLogging(List<KeyValuePair<string, DebugEntryNode>> targetSet)
		{
			int currentValue = PlayerPrefs.GetInt(PVP_LOGGING);
			// The toggle starts on when the stored value is anything other than 1, including an
			// unset key.
			ToggleDebugEntryNode toggleNode = new ToggleDebugEntryNode(1 != currentValue);
			toggleNode.ValueChangedSignal.AddListener(Toggle);
			PushEntry(targetSet, "PVP/Pvp Logging Verbose", toggleNode);
		}

		private void Toggle(bool toggle)
		{
			// The bool the toggle reports is not used. The state flips from the stored PlayerPrefs
			// value: stored 1 writes 0 and sets Off, and any other stored value writes 1 and sets
			// Verbose.
			int detailedLevelEnabled = PlayerPrefs.GetInt(PVP_LOGGING);
			var currentLevel = ChannelLoggerLevel.Off;
			if (1 == detailedLevelEnabled)
			{
				detailedLevelEnabled = 0;
			}
			else
			{
				detailedLevelEnabled = 1;
				currentLevel = ChannelLoggerLevel.Verbose;
			}

			ToggleLevel(detailedLevelEnabled, currentLevel);
		}

		private void ToggleLevel(int isEnabled, ChannelLoggerLevel level)
		{
			// The flag is saved first. Then the same level is applied to all six channels: PVP,
			// RECS, NET, NIM_EVT, GAME and TURN_TIMERS.
			PlayerPrefs.SetInt(PVP_LOGGING, isEnabled);
			ChannelLogger.LogError("PVP", "Setting log levels to:" + level);
			ChannelLogger.SetThreshold("PVP", level, true);
			ChannelLogger.SetThreshold("RECS", level, true);
			ChannelLogger.SetThreshold("NET", level, true);
			ChannelLogger.SetThreshold("NIM_EVT", level, true);
			ChannelLogger.SetThreshold("GAME", level, true);
			ChannelLogger.SetThreshold("TURN_TIMERS", level, true);
		}

		private void AddUrlInputNode(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet)
		{
			// The input field is prefilled with the factory's current base URL. The lambda
			// captures the factory resolved here, and each edit applies and saves the URL just as
			// UpdateUrl does.
			MultiplayerUrlFactory urlFactory = InjectionBinder.GetInstance<MultiplayerUrlFactory>();
			string baseUrl = urlFactory.GetBaseUrl();
			UnityAction<string> onUrlEdited = url =>
			{
				urlFactory.SetUrl(url);
				PlayerPrefs.SetString(PVP_URL_KEY, url);
			};

			DebugInputFieldCanvasComponent protoNode = new DebugInputFieldCanvasComponent(Instantiator, onUrlEdited, baseUrl);
			PushEntry(targetSet, "PVP/Set pvp url", protoNode);
		}

		private static void PushEntry(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet, string path, DebugEntryNode newNode)
		{
			// Entries are appended in call order with no check for duplicate paths.
			targetSet.Add(new KeyValuePair<string, DebugEntryNode>(path, newNode));
		}

		/// <summary>
		/// Stores the binder before calling BuildSet, because building and the later callbacks
		/// depend on it.
		/// </summary>
		public List<KeyValuePair<string, DebugEntryNode>> BuildSetWithInjectionBinder(IInjectionBinder injectionBinder)
		{
			InjectionBinder = injectionBinder;
			return BuildSet();
		}
	}
}
