/*
 * Drives the post-match sequence as a state machine whose handlers each show one screen or skip
 * it. Events come from outside callers through the public methods, or from a handler itself when
 * there is nothing to show. The order runs: won/lost screen, feature-unlock toast, quest popups,
 * match rewards, star, rank-up and tier-up rewards, sync plus narrative, interstitial, final
 * screen, sound bank swap, hero reward choice, then the chosen final action. Many handlers read
 * CurrentFlowRequest and CurrentFinalActionType, so StartGameOverFlow must run first, and
 * FinishGameOverFlow(action) must be called before the last steps.
 */
using System;
using System.Collections.Generic;
using LanroNix.DraperClient;
using BravoNor.Common;
using BravoNor.Cheats;
using BravoNor.DeckEditor;
using BravoNor.Draper;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.HeroReward;
using BravoNor.Identity;
using BravoNor.Multiplayer.Networking;
using BravoNor.PVP;
using BravoNor.Progression;
using BravoNor.Quests;
using BravoNor.SettingsScreen;
using BravoNor.UI;
using BravoNor.Utilities;

namespace BravoNor.GameOver
{
	
	public class GameOverFlowCoordinatorImpl : GameOverFlowCoordinator
	{
		/// <summary>
		/// Titles passed to RewardsCoordinator.Start so the match, rank-up and tier-up reward
		/// screens can be told apart.
		/// </summary>
		public const string REWARDS_TITLE = "REWARDS_TITLE";
		public const string RANK_REWARDS_TITLE = "RANK_REWARDS_TITLE";
		public const string TIER_REWARDS_TITLE = "TIER_REWARDS_TITLE";
		
		[Inject]
		public ShowGameWonLossScreenSignal ShowGameWonLossScreenSignal { private get; set; }
		
		[Inject]
		public ShowFeatureUnlockToastScreenSignal ShowFeatureUnlockToastScreenSignal { private get; set; }

		[Inject]
		public ShowStarRewardsScreenSignal ShowStarRewardsScreenSignal { private get; set; }

		[Inject]
		public ShowPostGameFinalScreenSignal ShowPostGameFinalScreenSignal { private get; set; }

		[Inject]
		public ShowDeckEditorFtueSignal ShowDeckEditorFtueSignal { private get; set; }
		
		[Inject]
		public PlayNextBattleSignal PlayNextBattleSignal { private get; set; }
		
		[Inject]
		public PlayPveBattleAgainSignal PlayPveBattleAgainSignal { private get; set; }
		
		[Inject]
		public LoadMenuSoundBankSignal LoadMenuSoundBankSignal { private get; set; }
		
		[Inject]
		public HeroesDraperInterstitialCoordinator HeroesDraperInterstitialCoordinator { private get; set; }
		
		[Inject]
		public StartNewPvpGameSignal StartNewPvpGameSignal { private get; set; }

		[Inject]
		public QuestUtils QuestUtils { private get; set; }

		[Inject]
		public UserService UserService { private get; set; }

		[Inject]
		public QuestProvider QuestProvider { private get; set; }
		
		[Inject]
		public ShowPlantNarrativeMomentSignal ShowPlantNarrativeMomentSignal { private get; set; }
		
		[Inject]
		public ProgressionNarrativeScreenManager ProgressionNarrativeScreenManager { private get; set; }
		
		[Inject]
		public ProgressionUtility ProgressionUtility { private get; set; }
		
		[Inject]
		public FeatureUnlockUtils FeatureUnlockUtils { private get; set; }
		
		[Inject]
		public HeroRewardChoiceUnlockedSignal HeroRewardChoiceUnlockedSignal { private get; set; }
		
		[Inject]
		public HeroRewardChoiceConfigBuilder HeroRewardChoiceConfigBuilder { private get; set; }
		
		[Inject]
		public ApplyTopHudConfigSignal ApplyTopHudConfigSignal { private get; set; }
		
		[Inject]
		public GameConfig GameConfig { private get; set; }
		
		[Inject]
		public MatchType MatchType { private get; set; }
		
		[Inject]
		public CloseSettingsScreenSignal CloseSettingsScreenSignal { private get; set; }
		
		[Inject]
		public DoGameOverQuestFlowSignal DoGameOverQuestFlowSignal { private get; set; }
		
		[Inject]
		public DismissCardInspectionSignal DismissCardInspectionSignal { private get; set; }
		
		[Inject]
		public SyncAfterGameSignal SyncAfterGameSignal { private get; set; }
		
		[Inject]
		public DebugConfig DebugConfig { private get; set; }
		
		[Inject]
		public RewardsCoordinator RewardsCoordinator { private get; set; }
		
		[Inject]
		public PvpRewardsService PvpRewardsService { private get; set; }

		[Inject]
		public PvpRankViewDataProvider DataProvider { private get; set; }
		
		[Inject]
		public PvpModel PvpModel { private get; set; }
		
		[Inject]
		public WinGameWebResponseReceivedSignal WinGameWebResponseReceivedSignal { private get; set; }

		/// <summary>
		/// Set and cleared only by the two listening methods. It is read when the flow reaches star
		/// rewards, where true makes star rewards wait for WinGameWebResponseReceivedSignal.
		/// </summary>
		private bool IsPendingRankedPvpReporting = false;
		
		/// <summary>
		/// Holds the current step. Each public method below only fires an event, and the machine
		/// picks the transition from the current state.
		/// </summary>
		private GenericStateMachine<GameOverFlowState, GameOverFlowEvent> FlowStateMachine;
		/// <summary>
		/// Set by StartGameOverFlow and read by the handler lambdas when they run, not when they
		/// are registered.
		/// </summary>
		private GameOverCoordinationRequest CurrentFlowRequest;
		/// <summary>
		/// Set only by the public FinishGameOverFlow. Both GetNextScreenName and the private
		/// FinishGameOverFlow branch on it.
		/// </summary>
		private GameOverFlowFinalAction CurrentFinalActionType;

		[PostConstruct]
		public void Init()
		{
			// Building the machine here lets GetCurrentState answer before any flow has started.
			BuildInterstitialStateMachine();
		}

		private void BuildInterstitialStateMachine()
		{
			GenericStateMachine<GameOverFlowState, GameOverFlowEvent> flowStateMachine = new GenericStateMachine<GameOverFlowState, GameOverFlowEvent>();

			// Each registration means: in this state, on this event, move to the target state and
			// run the action. GameWonLost is only registered for GamePlayed, the state
			// StartGameOverFlow's first event is meant to start from.
			flowStateMachine.AddEventHandler(GameOverFlowState.GamePlayed, GameOverFlowEvent.GameWonLost, GameOverFlowState.GameOverScreenWonLost,
				() => ShowGameWonOrLostScreen(CurrentFlowRequest.WonGame));
			
			// CheckForFuqUnlock either shows a toast and waits for FeatureUnlockToastShowed, or
			// fires that event itself.
			flowStateMachine.AddEventHandler(GameOverFlowState.GameOverScreenWonLost, GameOverFlowEvent.GameOverScreenFinishedAnimating, GameOverFlowState.CheckForFuqUnlock,
				() => CheckForFuqUnlock());
			
			flowStateMachine.AddEventHandler(GameOverFlowState.CheckForFuqUnlock, GameOverFlowEvent.FeatureUnlockToastShowed, GameOverFlowState.CheckForQuestPopups,
				() => DoGameOverQuestFlowSignal.Dispatch());
			
			flowStateMachine.AddEventHandler(GameOverFlowState.CheckForQuestPopups, GameOverFlowEvent.QuestPopupsDone, GameOverFlowState.Rewards,
				() => CheckForReward());

			// RewardScreenFinished is registered for three states. One public RewardScreenFinished
			// call therefore advances Rewards, RankUpRewards or TierUpRewards, depending on which
			// one is current.
			flowStateMachine.AddEventHandler(GameOverFlowState.Rewards, GameOverFlowEvent.RewardScreenFinished, GameOverFlowState.StarRewards,
				() => CheckForStarRewards());

			flowStateMachine.AddEventHandler(GameOverFlowState.StarRewards, GameOverFlowEvent.StarScreenFinished, GameOverFlowState.RankUpRewards,
				() => CheckForRankUpRewards());

			flowStateMachine.AddEventHandler(GameOverFlowState.RankUpRewards, GameOverFlowEvent.RewardScreenFinished, GameOverFlowState.TierUpRewards,
				() => CheckForTierUpRewards());
			
			// Leaving tier-up rewards starts a sync before the narrative check, so the narrative
			// step waits for the sync callback.
			flowStateMachine.AddEventHandler(GameOverFlowState.TierUpRewards, GameOverFlowEvent.RewardScreenFinished, GameOverFlowState.PostGameNarrative,
				() => SyncAndCheckForPostGameNarrative());
			
			flowStateMachine.AddEventHandler(GameOverFlowState.PostGameNarrative, GameOverFlowEvent.NarrativeComplete, GameOverFlowState.DraperInterstitial,
				() => ShowDraperInterstitial());

			flowStateMachine.AddEventHandler(GameOverFlowState.DraperInterstitial, GameOverFlowEvent.InterstitialDone, GameOverFlowState.FinalScreen,
				() => ShowFinalScreen());

			// DraperInterstitial accepts three events. InterstitialDone goes straight to the final
			// screen. A one-click purchase or an extra screen parks the flow in a waiting state
			// with no action, until that wait's finishing event shows the final screen.
			flowStateMachine.AddEventHandler(GameOverFlowState.DraperInterstitial, GameOverFlowEvent.OneClickPurchaseFlowStarted, GameOverFlowState.OneClickPurchaseFlow,
				() => { /* Just swallow the event */ });
			
			flowStateMachine.AddEventHandler(GameOverFlowState.OneClickPurchaseFlow, GameOverFlowEvent.OneClickPurchaseFlowFinished, GameOverFlowState.FinalScreen,
				() => ShowFinalScreen());

			flowStateMachine.AddEventHandler(GameOverFlowState.DraperInterstitial, GameOverFlowEvent.ShowScreen, GameOverFlowState.ScreenShown,
				() => { /* Just swallow the event */ });

			flowStateMachine.AddEventHandler(GameOverFlowState.ScreenShown, GameOverFlowEvent.ScreenClosed, GameOverFlowState.FinalScreen,
				() => ShowFinalScreen());

			// Reached only through the public FinishGameOverFlow(action), which records the action
			// first. SoundBanksSwapped then moves the flow on to the hero reward screen.
			flowStateMachine.AddEventHandler(GameOverFlowState.FinalScreen, GameOverFlowEvent.StartSwappingSoundBanks, GameOverFlowState.SwappingSoundBanks,
				() => LoadMenuSoundBankSignal.Dispatch());
			
			flowStateMachine.AddEventHandler(GameOverFlowState.SwappingSoundBanks, GameOverFlowEvent.DoneSwappingSoundBanks, GameOverFlowState.ShowingHeroRewardScreen,
				() => ShowHeroRewardScreen());

			// Reaching AllDone runs the private FinishGameOverFlow, which performs the recorded
			// final action.
			flowStateMachine.AddEventHandler(GameOverFlowState.ShowingHeroRewardScreen, GameOverFlowEvent.HeroRewardScreenShowed, GameOverFlowState.AllDone,
				() => FinishGameOverFlow());

			FlowStateMachine = flowStateMachine;
		}

		/// <summary>
		/// With the fake-reward debug switch on, the service's tier-up rewards are overwritten
		/// before the check. The screen runs only for PvP matches or the debug force switch, and
		/// only with non-null rewards. Otherwise RewardScreenFinished fires at once, moving
		/// TierUpRewards on to PostGameNarrative.
		/// </summary>
		private void CheckForTierUpRewards()
		{
			if (DebugConfig.UseFakeTierUpRewards)
			{
				PvpRewardsService.TierUpRewards = new Rewards
				{
					Gems = 12,
					Silver = 808,
					Packs = new List<UnopenedBoosterPack>
					{
						MakeFakeBoosterPack()
					}
				};
			}

			if ((DebugConfig.ForceRankedPvpRewardsMoments || MatchType.IsPvp()) &&
			    PvpRewardsService.TierUpRewards != null)
			{
				RewardsCoordinator.Start(PvpRewardsService.TierUpRewards, TIER_REWARDS_TITLE);
			}
			else
			{
				RewardScreenFinished();
			}
		}

		/// <summary>
		/// Builds a new pack on each call, so the fake rank-up and tier-up rewards each get their
		/// own instance.
		/// </summary>
		private UnopenedBoosterPack MakeFakeBoosterPack()
		{
			return new UnopenedBoosterPack
			{
				PackTypeId = "TutorialPack",
				Contents = new List<BoosterPackContents>
				{
					new BoosterPackContents
					{
						IsHero = false,
						Id = "123",
					},
					new BoosterPackContents
					{
						IsHero = false,
						Id = "248",
					},
					new BoosterPackContents
					{
						IsHero = false,
						Id = "243",
					},
				}
			};
		}

		/// <summary>
		/// Same shape as CheckForTierUpRewards, but for rank-up. When skipped, RewardScreenFinished
		/// moves RankUpRewards on to TierUpRewards.
		/// </summary>
		private void CheckForRankUpRewards()
		{
			if (DebugConfig.UseFakeRankUpRewards)
			{
				PvpRewardsService.RankUpRewards = new Rewards
				{
					Gems = 7,
					Silver = 303,
					Packs = new List<UnopenedBoosterPack>
					{
						MakeFakeBoosterPack()
					}
				};
			}
			
			if ((DebugConfig.ForceRankedPvpRewardsMoments || MatchType.IsPvp()) &&
			    PvpRewardsService.RankUpRewards != null)
			{
				RewardsCoordinator.Start(PvpRewardsService.RankUpRewards, RANK_REWARDS_TITLE);
			}
			else
			{
				RewardScreenFinished();
			}
		}

		/// <summary>
		/// Only sets the flag. No listener is added until the flow reaches star rewards.
		/// </summary>
		public void StartListeningForWinGameWebRequest()
		{
			IsPendingRankedPvpReporting = true;
		}
		
		public void StopListeningForWinGameWebRequest()
		{
			IsPendingRankedPvpReporting = false;
		}

		/// <summary>
		/// While a ranked result report is pending, star rewards wait for its response signal
		/// instead of running now.
		/// </summary>
		private void CheckForStarRewards()
		{
			if (IsPendingRankedPvpReporting)
			{
				WinGameWebResponseReceivedSignal.AddListener(StartStarRewardsCallbackWrapper);
			}
			else
			{
				StartStarRewards();
			}
		}

		/// <summary>
		/// Removes itself first so it fires once per wait, then clears the flag. requestSucceeded
		/// is ignored, so star rewards proceed whether or not the request succeeded.
		/// </summary>
		private void StartStarRewardsCallbackWrapper(bool requestSucceeded)
		{
			WinGameWebResponseReceivedSignal.RemoveListener(StartStarRewardsCallbackWrapper);
			IsPendingRankedPvpReporting = false;
			StartStarRewards();
		}

		/// <summary>
		/// Shows the star screen only for ranked PvP or the debug force switch, and only when the
		/// calculator's StarsToGain, computed from the previous and current rank profiles, is
		/// nonzero. Example: StarsToGain of 0 skips the screen and fires StarScreenFinished
		/// directly.
		/// </summary>
		private void StartStarRewards()
		{
			if ((DebugConfig.ForceRankedPvpRewardsMoments || (MatchType.IsPvp() && PvpModel.Mode == PvpMode.Ranked)))
			{
				PvpRankProfileData currentData = DataProvider.GetCurrentProfileData();
				PvpRankProfileData previousData = DataProvider.GetPreviousProfileData();
				StarRewardsCalculator starRewardsCalculator = new StarRewardsCalculator(currentData, previousData);

				if (starRewardsCalculator.StarsToGain != 0)
				{
					ShowStarRewardsScreenSignal.Dispatch();
					// Returning here leaves the flow in StarRewards until
					// HandleStarRewardsScreenFinished is called.
					return;
				}
			}
		
			HandleStarRewardsScreenFinished();
		}

		public void HandleStarRewardsScreenFinished()
		{
			FlowStateMachine.Event(GameOverFlowEvent.StarScreenFinished);
		}

		private void ShowGameWonOrLostScreen(bool won)
		{
			// Hides the top HUD before the won/lost screen appears.
			ApplyTopHudConfigSignal.Dispatch(TopHudConfig.HiddenConfig);
			ShowGameWonLossScreenSignal.Dispatch(CurrentFlowRequest.PlayedAs, won);			
		}

		public GameOverFlowState GetCurrentState()
		{
			return FlowStateMachine.CurrentState;
		}

		public void StartGameOverFlow(GameOverCoordinationRequest request)
		{
			// Closes the settings screen and card inspection, then builds a new machine so the
			// previous flow's final state does not carry over.
			CloseSettingsScreenSignal.Dispatch();
			DismissCardInspectionSignal.Dispatch();
			
			BuildInterstitialStateMachine();
			// Assigned before the first event, because the GameWonLost handler reads WonGame from
			// this request.
			CurrentFlowRequest = request;

			// FTUE games load no interstitial, and ShowDraperInterstitial skips it for them as
			// well.
			if (!request.WasFtueGame)
			{
				HeroesDraperInterstitialCoordinator.Load(GetAppropriatePostGameInterstitialName());
			}
			
			FlowStateMachine.Event(GameOverFlowEvent.GameWonLost);
		}

		public void GameOverScreenFinishedAnimating()
		{
			FlowStateMachine.Event(GameOverFlowEvent.GameOverScreenFinishedAnimating);
		}

		public void RewardScreenFinished()
		{
			FlowStateMachine.Event(GameOverFlowEvent.RewardScreenFinished);
		}

		public void HandleOneClickPurchaseFlowStarted()
		{
			FlowStateMachine.Event(GameOverFlowEvent.OneClickPurchaseFlowStarted);
		}

		public void HandleOneClickPurchaseFlowFinished()
		{
			FlowStateMachine.Event(GameOverFlowEvent.OneClickPurchaseFlowFinished);
		}

		/// <summary>
		/// Pack opening ends like a one-click purchase, so it fires the same event, which is
		/// registered only for OneClickPurchaseFlow.
		/// </summary>
		public void HandlePackOpeningFinished()
		{
			FlowStateMachine.Event(GameOverFlowEvent.OneClickPurchaseFlowFinished);
		}

		public void HandleExtraScreenShown()
		{
			FlowStateMachine.Event(GameOverFlowEvent.ShowScreen);
		}

		public void HandleExtraScreenClosed()
		{
			FlowStateMachine.Event(GameOverFlowEvent.ScreenClosed);
		}

		/// <summary>
		/// The action is stored before the event fires, because the last step reads it after the
		/// sound bank swap and the hero reward screen.
		/// </summary>
		public void FinishGameOverFlow(GameOverFlowFinalAction finalAction)
		{
			CurrentFinalActionType = finalAction;
			FlowStateMachine.Event(GameOverFlowEvent.StartSwappingSoundBanks);
		}

		public void SoundBanksSwapped()
		{
			FlowStateMachine.Event(GameOverFlowEvent.DoneSwappingSoundBanks);
		}

		/// <summary>
		/// Adds the debug fake gem amount to the request's own rewards object. Example: 5 earned
		/// gems with a fake amount of 10 are passed on as 15. Start is called even when the rewards
		/// are empty, and the flow then waits in Rewards until RewardScreenFinished is called.
		/// </summary>
		private void CheckForReward()
		{
			CurrentFlowRequest.GameRewards.Gems += DebugConfig.FakeGemRewardAmount;
			RewardsCoordinator.Start(CurrentFlowRequest.GameRewards, REWARDS_TITLE);
		}

		/// <summary>
		/// Shows a toast for the first active quest that is both pending turn-in and a
		/// feature-unlock quest, then waits for FeatureUnlockToastShowed. With no such quest it
		/// fires that event itself. Returning early on a null provider or user service fires no
		/// event.
		/// </summary>
		private void CheckForFuqUnlock()
		{
			if (QuestProvider == null || UserService == null)
			{
				return;
			}
			
			List<string> activeQuestIds = QuestProvider.GetActiveQuests();
			foreach (string questId in activeQuestIds)
			{
				QuestProgression.ProgressionState state = QuestUtils.GetUpdatedProgressionState(questId);
				if (state != QuestProgression.ProgressionState.PendingTurnIn || !QuestUtils.IsFeatureUnlockQuest(questId))
				{
					continue;
					
				}
				ToastArguments featureUnlockToastArguments = new ToastArguments
				{
					Id = questId,
					PrefabName = "FeatureUnlockToastScreen"
				};
				
				ShowFeatureUnlockToastScreenSignal.Dispatch(featureUnlockToastArguments);
				// Stopping at the first match means later qualifying quests get no toast in this
				// flow.
				return;
			}
			
			FeatureUnlockToastShowed();
		}

		public void FeatureUnlockToastShowed()
		{
			FlowStateMachine.Event(GameOverFlowEvent.FeatureUnlockToastShowed);
		}

		public void HandleQuestPopupsDone()
		{
			FlowStateMachine.Event(GameOverFlowEvent.QuestPopupsDone);
		}

		/// <summary>
		/// Returns null until the first StartGameOverFlow.
		/// </summary>
		public GameOverCoordinationRequest GetRequest()
		{
			return CurrentFlowRequest;
		}

		private string GetAppropriatePostGameInterstitialName()
		{
			return MatchType.IsPvp() ? DraperPlacementNames.PostPvpGameInterstitial : DraperPlacementNames.PostPveGameInterstitial;
		}

		/// <summary>
		/// FTUE games skip the interstitial and fire InterstitialDone at once. Otherwise
		/// ShowIfReady gets a callback that fires the same event and ignores wasClicked.
		/// </summary>
		private void ShowDraperInterstitial()
		{
			if (!CurrentFlowRequest.WasFtueGame)
			{
				HeroesDraperInterstitialCoordinator.ShowIfReady(HandleDraperInterstitialComplete);
			}
			else
			{
				FlowStateMachine.Event(GameOverFlowEvent.InterstitialDone);
			}
		}

		private void HandleDraperInterstitialComplete(bool wasClicked)
		{
			FlowStateMachine.Event(GameOverFlowEvent.InterstitialDone);
		}

		private void SyncAndCheckForPostGameNarrative()
		{
			// The narrative check runs only from the sync callback, so the flow stays in
			// PostGameNarrative until the sync reports back.
			SyncAfterGameSignal.Dispatch(CheckForPostGameNarrative);
		}

		private void CheckForPostGameNarrative()
		{
			// Example: a won non-FTUE game shows the narrative, while a loss or any FTUE game
			// fires NarrativeComplete directly.
			bool shouldShowPgn = CurrentFlowRequest.WonGame &&
			                          !CurrentFlowRequest.WasFtueGame;

			if (shouldShowPgn)
			{
				ShowPostGameNarrative();
			}
			else
			{
				HandleNarrativeComplete();
			}
		}

		private void ShowPostGameNarrative()
		{
			ProgressionNarrativeScreenManager.ShowPostGameNarrative(
				GameConfig.ProgressionNode,
				CurrentFlowRequest.NodeConfig,
				HandleNarrativeComplete
			);
		}
		
		public void HandleNarrativeComplete()
		{
			FlowStateMachine.Event(GameOverFlowEvent.NarrativeComplete);
		}

		private void ShowFinalScreen()
		{
			ShowPostGameFinalScreenSignal.Dispatch(CurrentFlowRequest.WonGame);
		}

		/// <summary>
		/// Checks the four unlock choices in a fixed order and shows only the first that applies,
		/// and only the first plant choice is marked FTUE. With none applicable it fires
		/// HeroRewardScreenShowed itself. Otherwise it dispatches the choice with the next screen
		/// name, then sets the matching user tag to 1.
		/// </summary>
		private void ShowHeroRewardScreen()
		{
			HeroRewardChoiceConfig config;
			UserTag tagToSet;

			if (FeatureUnlockUtils.ShouldShowFirstPlantUnlockChoice())
			{
				config = HeroRewardChoiceConfigBuilder.Build(HeroRewardChoice.Plants1);
				config.IsFTUE = true;
				tagToSet = UserTag.HasChosenSecondPlantHero;
			}
			else if (FeatureUnlockUtils.ShouldShowFirstZombieUnlockChoice())
			{
				config = HeroRewardChoiceConfigBuilder.Build(HeroRewardChoice.Zombies1);
				tagToSet = UserTag.HasChosenFirstZombieHero;
			}
			else if (FeatureUnlockUtils.ShouldShowSecondPlantUnlockChoice())
			{
				config = HeroRewardChoiceConfigBuilder.Build(HeroRewardChoice.Plants2);
				tagToSet = UserTag.HasChosenThirdPlantHero;
			}
			else if (FeatureUnlockUtils.ShouldShowSecondZombieUnlockChoice())
			{
				config = HeroRewardChoiceConfigBuilder.Build(HeroRewardChoice.Zombies2);
				tagToSet = UserTag.HasChosenSecondZombieHero;
			}
			else
			{
				HeroRewardScreenShowed();
				return;
			}
			
			HeroRewardChoiceUnlockedSignal.Dispatch(config, GetNextScreenName());
			UserService.Tag(tagToSet, 1);
		}

		/// <summary>
		/// Maps the final action to a screen name. Example: PlayAgain by a Plants player outside
		/// FTUE progression gives PlantProgression, but inside FTUE gives LandingScreen. Actions
		/// without a case, such as ReturnToHq, give LandingScreen.
		/// </summary>
		private string GetNextScreenName()
		{
			string screenToGoTo = "LandingScreen";
			
			switch (CurrentFinalActionType)
			{
				case GameOverFlowFinalAction.NextBattle:
					screenToGoTo = GetProgressionScreenName();
					break;
				
				case GameOverFlowFinalAction.PlayAgain:
					if (!ProgressionUtility.InFtueProgression())
					{
						screenToGoTo = GetProgressionScreenName();
					}
					break;
				
				case GameOverFlowFinalAction.StartNewPvpGame:
					screenToGoTo = "PvpModeSelect";
					break;
				
				default:
					screenToGoTo = "LandingScreen";
					break;
			}

			return screenToGoTo;
		}

		private string GetProgressionScreenName()
		{
			// Any faction other than Plants maps to ZombieProgression.
			return GameConfig.PlayerSelectionData.Faction == FactionType.Plants ?
				"PlantProgression" :
				"ZombieProgression";
		}

		public void HeroRewardScreenShowed()
		{
			FlowStateMachine.Event(GameOverFlowEvent.HeroRewardScreenShowed);
		}

		/// <summary>
		/// Runs on reaching AllDone. An action without a case here throws NotSupportedException.
		/// </summary>
		private void FinishGameOverFlow()
		{
			switch (CurrentFinalActionType)
			{
				case GameOverFlowFinalAction.ReturnToHq:
					ShowPlantNarrativeMomentSignal.Dispatch();
					break;
				case GameOverFlowFinalAction.NextBattle:
					PlayNextBattleSignal.Dispatch();
					break;
				case GameOverFlowFinalAction.PlayAgain:
					PlayPveBattleAgainSignal.Dispatch();
					break;
				case GameOverFlowFinalAction.StartNewPvpGame:
					StartNewPvpGameSignal.Dispatch();
					break;
				case GameOverFlowFinalAction.ShowDeckBuilderFtue:
					// The deck editor tutorial receives the current plant FTUE progress.
					PlantFtueProgress plantFtueProgress = ProgressionUtility.GetPlantFtueProgress();
					ShowDeckEditorFtueSignal.Dispatch(plantFtueProgress);
					break;
				default:
					throw new NotSupportedException("FinishGameOverFlow was called without an action");
			}
		}

	}
}
