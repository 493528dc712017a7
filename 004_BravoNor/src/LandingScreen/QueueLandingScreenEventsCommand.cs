/*
 * Rebuilds the landing screen's event queue. It clears the shared event manager, then queues the
 * quest-unlock tutorial, the store tutorial and the zombie HQ unlock, each only if its own check
 * passes. It queues the Draper interstitial only when none of those were queued. Each event
 * carries a sort order and a start action that runs when the manager fires it. The start actions
 * switch top and bottom HUD interactivity through signals. Dismissing the quest tutorial triggers
 * a player-inventory sync.
 */
using strange.extensions.signal.impl;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Engine.Utilities;
using BravoNor.Quests;
using BravoNor.Store;
using BravoNor.Tutorial;
using BravoNor.UI;
using Assets.Scripts.UI;
using BravoNor.Draper;

namespace BravoNor.LandingScreen
{
	public class QueueLandingScreenEventsCommand : HeroesCommand
	{
		/// <summary>
		/// A new instance is created on each Execute. The trigger check and the tutorial request
		/// both use this same instance.
		/// </summary>
		private QuestUnlockTutorialTrigger QuestUnlockTutorialTrigger;

		[Inject]
		public LandingScreenEventManager LandingScreenEventManager { private get; set; }

		[Inject]
		public StoreTutorialModel StoreTutorialModel { private get; set; }

		[Inject]
		public StoreTutorialScreenManager StoreTutorialScreenManager { private get; set; }
		
		[Inject]
		public FeatureUnlockUtils FeatureUnlockUtils { private get; set; }

		[Inject]
		public ZombieHqUnlockSequenceStartSignal UnlockZombieHqSignal { private get; set; }
		
		[Inject]
		public HeroesDraperInterstitialCoordinator HeroesDraperInterstitialCoordinator { private get; set; }
		
		[Inject]
		public TutorialManager TutorialManager { private get; set; }

		[Inject]
		public ISyncCoordinator ServerSyncCoordinator { private get; set; }

		[Inject]
		public ScrimHoleClickObjectSignal ScrimHoleClickObjectSignal { private get; set; }

		[Inject]
		public ApplyTopHudConfigSignal ApplyTopHudConfigSignal { private get; set; }

		[Inject]
		public EnableBottomHudSignal EnableBottomHudSignal { private get; set; }

		public override void Execute ()
		{
			// Clearing first means the queue holds only the events from this run.
			LandingScreenEventManager.ClearEvents();
			QuestUnlockTutorialTrigger = new QuestUnlockTutorialTrigger();
			QueueEvents();
		}

		private void QueueEvents()
		{
			if (TutorialManager.ShouldTrigger (QuestUnlockTutorialTrigger, "LandingScreen"))
			{
				QueueQuestUnlockTutorial();
			}
			if (StoreTutorialModel.ShouldShowLandingScreenStoreTutorial ())
			{
				QueueStoreTutorial();
			}
			if (FeatureUnlockUtils.ShouldShowZombieHqUnlockSequence ())
			{
				QueueZombieHqUnlock();
			}
			// The count is read after all three checks, and the queue was just cleared. So the
			// interstitial is queued only when no tutorial or unlock event was queued in this run.
			if (LandingScreenEventManager.GetQueuedEvents().Count == 0)
			{
				QueueDraperInterstitial();
			}
		}

		private void QueueQuestUnlockTutorial()
		{
			// AddOnce detaches the handler after its first dispatch, so the dismissal work runs a
			// single time.
			Signal onQuestUnlockTutorialDismissed = new Signal ();
			onQuestUnlockTutorialDismissed.AddOnce (OnQuestTutorialDismissed);
			var request = new TutorialRequest 
			{ 
				BaseScreenName = "LandingScreen",
				TutorialTrigger = QuestUnlockTutorialTrigger,
				OnTutorialDismissed = onQuestUnlockTutorialDismissed
			};
			// The request is captured by the lambda and is only run when the manager starts this
			// event, not while queueing.
			LandingScreenEvent evt = new LandingScreenEvent 
			{
				SortOrder = LandingScreenEventSortOrder.QuestUnlockTutorial,
				OnStartAction = () => { TutorialManager.RunAndRecordTutorial (request); }
			};
			LandingScreenEventManager.QueueEvent (evt);
		}

		/// <summary>
		/// Runs when the quest tutorial's dismissal signal fires. It dispatches the scrim-hole
		/// click, requests an always-try player-inventory sync, starts the sync, and restores top
		/// HUD interaction.
		/// </summary>
		private void OnQuestTutorialDismissed()
		{
			ScrimHoleClickObjectSignal.Dispatch ();
			ServerSyncCoordinator.RequestSyncLevel (SyncDataType.PlayerInventory, SyncLevelRequired.AlwaysTry);
			ServerSyncCoordinator.SyncData ();
			EnableTopHudInteraction ();
		}

		private void QueueStoreTutorial()
		{
			// The top HUD becomes non-interactive before the store tutorial is shown.
			LandingScreenEvent evt = new LandingScreenEvent
			{
				SortOrder = LandingScreenEventSortOrder.StoreTutorial,
				OnStartAction = () => { DisableTopHudInteraction(); StoreTutorialScreenManager.ShowLandingScreenTutorial(); },
			};
			LandingScreenEventManager.QueueEvent (evt);
		}

		private void QueueZombieHqUnlock()
		{
			// The top HUD is locked before the zombie HQ unlock sequence signal goes out.
			LandingScreenEvent evt = new LandingScreenEvent
			{
				SortOrder = LandingScreenEventSortOrder.ZombieHqUnlock,
				OnStartAction = () => { DisableTopHudInteraction(); UnlockZombieHqSignal.Dispatch(); }
			};
			LandingScreenEventManager.QueueEvent (evt);
		}

		private void QueueDraperInterstitial ()
		{
			LandingScreenEvent evt = new LandingScreenEvent
			{
				SortOrder = LandingScreenEventSortOrder.DraperInterstitial,
				OnStartAction = () => 
				{
					// The interstitial is shown once it is ready, and both the top and bottom HUD
					// bars get interaction back.
					HeroesDraperInterstitialCoordinator.ShowWhenReady(); 
					EnableTopHudInteraction ();
					EnableBottomHudInteraction ();
				}
			};
			LandingScreenEventManager.QueueEvent (evt);
		}

		private void DisableTopHudInteraction()
		{
			// The non-interactive and interactive top HUD configs both come from the event
			// manager, so the two states stay defined in one place.
			ApplyTopHudConfigSignal.Dispatch (LandingScreenEventManager.NonInteractableTopHudConfig);
		}

		private void EnableTopHudInteraction()
		{
			ApplyTopHudConfigSignal.Dispatch (LandingScreenEventManager.InteractableTopHudConfig);
		}

		private void EnableBottomHudInteraction()
		{
			EnableBottomHudSignal.Dispatch ();
		}
	}
}
