/*
 * Fills a debug-menu entry list with quest cheats. These are editable counters for plant and
 * zombie PvE games, buttons that dispatch reset, enable, progress and completion signals or call
 * QuestProvider cheat methods, and one entry per active quest and per not-yet-unlocked
 * feature-unlock quest. Entries are path/node pairs appended to the caller's list. After the fixed
 * entries it starts loading the data asset manifest. The success or failure handler then appends
 * Assign Random entries to the same stored list, dispatches QuestFileLoadedSignal and unsubscribes
 * from the loader.
 */
namespace BravoNor.Utilities
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;

	using Application;
	using Common;
	using Engine;
	using Engine.Data;
	using Engine.Dtos;
	using Identity;
	using Quests;
	using UnityEngine;
	using strange.extensions.signal.impl;

	public class QuestDebugEntrySetBuilder
	{
		/// <summary>
		/// Kept after AddQuestEntries returns because the manifest handlers append to this same
		/// collection later, so the caller's list has to stay alive.
		/// </summary>
		private ICollection<KeyValuePair<string, DebugEntryNode>> TargetSet;

		[Inject]
		public UserService UserService { private get; set;}
		[Inject]
		public HeroesQuestSettings HeroesQuestSettings { private get; set;}
		[Inject]
		public DebugResetQuestsSignal DebugResetQuestsSignal { private get; set;}
		[Inject]
		public QuestUtils QuestUtils { private get; set;}
		[Inject]
		public DebugSetQuestLinearProgressionSignal DebugSetQuestProgressSignal { private get; set;}
		[Inject]
		public QuestProvider QuestProvider { private get; set;}
		[Inject]
		public FeatureUnlockUtils FeatureUnlockUtils { private get; set;}
		[Inject]
		public CheatCompleteQuestSignal CheatCompleteQuestSignal { private get; set;}
		[Inject]
		public FilePaths FilePaths { private get; set;}
		[Inject]
		public TextFileLoader TextFileLoader { private get; set; }
		[Inject]
		public JsonClassDeserializationWrapper JsonSerializer { private get; set; }
		[Inject]
		public ChannelLogger ChannelLogger { private get; set; }
		[Inject]
		public ShowQuestPopupsSignal ShowQuestPopupsSignal { private get; set; }
		[Inject]
		public ShowGenericMessageBoxSignal ShowGenericMessageBoxSignal { private get;  set; }
		[Inject]
		public ScreenLoader ScreenLoader { private get;  set; }

		public Signal QuestFileLoadedSignal = new Signal();

		public void BuildSet(List<KeyValuePair<string, DebugEntryNode>> entries)
		{
			this.AddQuestEntries(entries);
		}

		private void AddQuestEntries(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet)
		{
			// With no loaded user, nothing is added, no manifest load starts, and
			// QuestFileLoadedSignal is never dispatched.
			if (!this.UserService.IsUserLoaded())
			{
				return;
			}
			this.TargetSet = targetSet;
			var plantQuestIntNode = new IntDataDebugEntryNode();
			plantQuestIntNode.Data = this.UserService.GetTagValue(UserTag.PvEGamesCompletedAsPlants);
			// Edits from the menu go through UnsafeSetTagValue, which turns the new absolute value
			// into a delta.
			plantQuestIntNode.ValueChangedSignal.AddListener(updatedValue => this.UnsafeSetTagValue(UserTag.PvEGamesCompletedAsPlants, updatedValue));
			var plantGamePath = "Quests/Plant Games";
			PushEntry(this.TargetSet, plantGamePath, plantQuestIntNode);
			
			var zombieQuestIntNode = new IntDataDebugEntryNode();
			zombieQuestIntNode.Data = this.UserService.GetTagValue(UserTag.PvEGamesCompletedAsZombies);
			zombieQuestIntNode.ValueChangedSignal.AddListener(updatedValue => this.UnsafeSetTagValue(UserTag.PvEGamesCompletedAsZombies, updatedValue));
			var zombieGamePath = "Quests/Zombie Games";
			PushEntry(this.TargetSet, zombieGamePath, zombieQuestIntNode);
			
			var clearProgress = new NotifierDebugEntryNode();
			clearProgress.Clicked.AddListener(() => this.DebugResetQuestsSignal.Dispatch());
			PushEntry(this.TargetSet, "Quests/Clear Progress", clearProgress);
			
			var enableProgress = new NotifierDebugEntryNode();
			enableProgress.Clicked.AddListener(() => this.HeroesQuestSettings.SetQuestsEnabled(true));
			PushEntry(this.TargetSet, "Quests/Enable", enableProgress);
			
			var currentProgressIndex = this.QuestUtils.GetLinearQuestProgress();
			// The node offers progress buttons from 0 to 23 inclusive.
			var setProgress = new QuestProgressionDebugEntryNode(23);
			setProgress.SetProgressionSignal.AddListener(this.DebugSetQuestProgressSignal.Dispatch);
			// Runs after the dispatch listener and updates only the node's Name. The path string
			// pushed below keeps the index read when the menu was built.
			setProgress.SetProgressionSignal.AddListener(progressMade => setProgress.Name = string.Format("Set Progress ({0})", progressMade));
			PushEntry(this.TargetSet, string.Format("Quests/Set Progress ({0})", currentProgressIndex), setProgress);
			
			var activeQuests = this.QuestProvider.GetActiveQuests();
			foreach (var quest in activeQuests)
			{
				var completeQuest = new NotifierDebugEntryNode();
				// Each iteration's closure uses that iteration's quest.
				completeQuest.Clicked.AddListener(() => this.CheatCompleteQuestSignal.Dispatch(quest));
				PushEntry(this.TargetSet, string.Format ("Quests/Complete {0}", quest), completeQuest);
			}

			var fuqIds = this.FeatureUnlockUtils.GetAllNotUnlockedFeatureUnlockQuests();
			foreach (var quest in fuqIds) 
			{
				var queueFuqNode = new NotifierDebugEntryNode();
				// This list is read once, at build time; CompleteAllFuq re-reads it when clicked.
				queueFuqNode.Clicked.AddListener(() => this.QuestProvider.DebugCheatQueueFeatureUnlockQuest(quest));
				PushEntry(this.TargetSet, string.Format("Quests/FU Queue/{0}", quest), queueFuqNode);
			}
			
			var completeFuqNode = new NotifierDebugEntryNode();
			completeFuqNode.Clicked.AddListener(CompleteAllFuq);
			PushEntry(this.TargetSet, "Quests/Complete All FUQ/", completeFuqNode);

			var setTimer = new NotifierDebugEntryNode();
			// Requests a next-available time of 1 minute. On failure the callback shows a message
			// box with the error detail, and its button pops the screen.
			setTimer.Clicked.AddListener(() => this.QuestProvider.DebugCheatSetNextAvailableMinutes(
				1,
				errorResponse => {
					var popupParams = new GenericMessageBoxParameters()
					{
						ShowBackground = false,
						MessageText = string.Format("Cheat FAILED\n\nResult: {0}", errorResponse.ErrorDetail),
						ButtonText = "Bummer",
						OnButtonTapped = this.ScreenLoader.PopScreen
					};
					this.ShowGenericMessageBoxSignal.Dispatch(popupParams);
				}
			));
			PushEntry(this.TargetSet, "Quests/Set Timer 1m", setTimer);

			var enableRefresh = new NotifierDebugEntryNode();
			enableRefresh.Clicked.AddListener(() => this.QuestProvider.DebugCheatEnableRefresh());
			PushEntry(this.TargetSet, "Quests/Enable Refresh", enableRefresh);

			// Load the quest files from the manifest and generate a list from there.
			var manifestPath = this.FilePaths.GetDataAssetManifestPath();
			// Handlers are attached before LoadFile so they are in place even if the loader
			// signals during the call.
			this.TextFileLoader.GetSuccessSignal().AddListener(this.HandleListLoaded);
			this.TextFileLoader.GetFailureSignal().AddListener(this.HandleListFailed);
			this.ChannelLogger.LogVerbose("QUESTS", "Attempting to load file " + manifestPath);
			this.TextFileLoader.LoadFile(manifestPath);
		}

		/// <summary>
		/// Forces a tag to an absolute value through an add-only API. Previous 7 with a requested
		/// 10 tags +3; a requested 4 tags -3. The change is then saved.
		/// </summary>
		private void UnsafeSetTagValue(UserTag userTag, int value)
		{
			var previousValue = this.UserService.GetTagValue(userTag);
			var tagValue = value - previousValue; // Tag method adds integer value, we just want to set it so we must account for previous value.
			this.UserService.Tag(userTag, tagValue);
			this.UserService.Save();
		}
		/// <summary>
		/// Reads the loaded text as a JSON string list. If the result is not a List&lt;string&gt;,
		/// no entries are added, but the signal is still dispatched and the handlers are still
		/// removed.
		/// </summary>
		private void HandleListLoaded()
		{			
			var textData = this.TextFileLoader.GetText();
			var manifest = this.JsonSerializer.Deserialize(typeof(List<string>), textData) as List<string>;
			if(manifest != null)
			{
				// The prefix test runs on the whole manifest string, so an entry with a folder in
				// front of the name does not match.
				var result = manifest.Where(str => str.StartsWith("R_"));
				foreach(var file in result)
				{
					var node = new NotifierDebugEntryNode();
					var filePath = file;
					// For example, "R_Sample.json" becomes the quest title "R_Sample", which is
					// also what DebugCheatAssignQuest receives.
					var title = Path.GetFileNameWithoutExtension(filePath);
					node.Clicked.AddListener(() => this.QuestProvider.DebugCheatAssignQuest(title));
					PushEntry(this.TargetSet, string.Format("Quests/Assign Random/{0}", title), node);
				}
			}

			this.QuestFileLoadedSignal.Dispatch();
			// Unsubscribing after the first result keeps later loads through the same loader from
			// running these handlers again.
			RemoveListeners ();
		}
		/// <summary>
		/// Adds a placeholder Error entry whose click does nothing. It logs the failure both
		/// verbosely and as an error, then finishes the same way as the success path.
		/// </summary>
		private void HandleListFailed(string message)
		{
			this.ChannelLogger.LogVerbose("QUESTS", "Could not load DataAssetManifest: " + message);
			var node = new NotifierDebugEntryNode();
			node.Clicked.AddListener(() => {});
			PushEntry(this.TargetSet, "Quests/Assign Random/Error", node);

			ChannelLogger.LogError("RESOURCE_LOADING", "Could not load DataAssetManifest: " + message);
			this.QuestFileLoadedSignal.Dispatch();
			RemoveListeners();
		}
		private void RemoveListeners()
		{
			this.TextFileLoader.GetSuccessSignal().RemoveListener(this.HandleListLoaded);
			this.TextFileLoader.GetFailureSignal().RemoveListener(this.HandleListFailed);	
		}
		/// <summary>
		/// Re-reads the not-yet-unlocked feature-unlock quests when clicked. Each one is queued and
		/// then marked complete, and quest popups are requested once after the loop.
		/// </summary>
		private void CompleteAllFuq()
		{
			var fuqIds = this.FeatureUnlockUtils.GetAllNotUnlockedFeatureUnlockQuests();
			foreach (var quest in fuqIds) 
			{
				this.QuestProvider.DebugCheatQueueFeatureUnlockQuest(quest);
				this.CheatCompleteQuestSignal.Dispatch(quest);
			}
			ShowQuestPopupsSignal.Dispatch();
		}
		/// <summary>
		/// Appends without checking for duplicate paths, so building twice into the same list adds
		/// every entry again.
		/// </summary>
		private static void PushEntry(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet, string path, DebugEntryNode newNode)
		{
			targetSet.Add(new KeyValuePair<string, DebugEntryNode>(path, newNode));
		}
	}
}
