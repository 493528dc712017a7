/*
 * Drives the HUD phase indicator from turn-phase signals. PhaseIndicatorMediator subscribes to
 * phase-start, game-end and surprise-toggle signals in OnRegister, hands the view to
 * PhaseIndicatorController, and maps each signal to a Turn value. The controller does not touch
 * the view directly. It adds an UpdatePhaseIndicatorEffectAnimation carrying the phase and the
 * view to EffectAnimationQueue, and for the main and surprise phases also a
 * HeroActivePhaseEffectAnimation, so the indicator changes when those animations run.
 * PhaseIndicatorViewComponent stores the current phase, sets its Animator's Phase integer and
 * shows a cover sprite while surprises are disabled.
 */
using Assets.Scripts.Game;
using Assets.Scripts.Utilities;
using MiniJSON;
using BravoNor.Utilities;
using UnityEngine;
using strange.extensions.mediation.impl;

using BravoNor.Core.Utilities;
using BravoNor.Engine.Dtos;

namespace BravoNor.Game
{
	public class PhaseIndicatorController
	{
		/// <summary>
		/// Supplied by PhaseIndicatorMediator.OnRegister before it adds its signal listeners, so
		/// animations queued from those handlers carry the view.
		/// </summary>
		private PhaseIndicatorViewComponent view;

		[Inject]
		public EffectAnimationFactory EffectAnimationFactory { private get; set; }

		[Inject]
		public EffectAnimationQueue EffectAnimationQueue { private get; set; }

		[Inject]
		public VisualTurnPhaseModel VisualTurnPhaseModel { private get; set; }

		public PhaseIndicatorViewComponent View { private get { return view; } set { view = value; } }

		/// <summary>
		/// Passes immediateYield as false, so CanYieldNow is false on every indicator animation
		/// queued from here.
		/// </summary>
		public void SetPhase(Turn newPhase)
		{
			StartLabelChangeAnimation(newPhase, false);
		}

		/// <summary>
		/// The indicator is not updated here; the phase and view go into an animation added to
		/// EffectAnimationQueue, so the change shows when that animation runs, not when this
		/// returns.
		/// </summary>
		private void StartLabelChangeAnimation(Turn newPhase, bool immediateYield)
		{
			var animation = EffectAnimationFactory.CreateEffectAnimation<UpdatePhaseIndicatorEffectAnimation>();

			animation.NewPhase = newPhase;
			animation.PhaseView = View;
			animation.WaitAnimationTime = 1.0f;
			animation.CanYieldNow = immediateYield;
			EffectAnimationQueue.AddAnimation(animation);
		}

		/// <summary>
		/// Asks VisualTurnPhaseModel whether the phase belongs to the local player and queues a
		/// HeroActivePhaseEffectAnimation with that flag; the mediator calls this only for the two
		/// main phases and the zombie surprise phase.
		/// </summary>
		public void ChangeActiveHero(Turn newPhase)
		{
			bool isLocal = VisualTurnPhaseModel.IsLocalPlayerPhase(newPhase);

			var command = EffectAnimationFactory.CreateEffectAnimation<HeroActivePhaseEffectAnimation>();
			command.IsLocal = isLocal;
			EffectAnimationQueue.AddAnimation(command);
		}
	}

	/// <summary>
	/// OnRegister and OnRemove must add and remove the same nine listeners; GameWonSignal and
	/// GameLostSignal share the EndOfGameSignal handler.
	/// </summary>
	public class PhaseIndicatorMediator : NotifyUiMediator
	{
		[Inject]
		public PhaseIndicatorViewComponent View { private get; set; }

		[Inject]
		public PhaseIndicatorController PhaseIndicatorController { private get; set; }

		[Inject]
		public DrawHandStartSignal DrawHandStartSignal { private get; set; }

		[Inject]
		public MulliganPhaseStartSignal MulliganPhaseStartSignal { private get; set; }

		[Inject]
		public ZombieMainPhaseStartSignal ZombieMainPhaseStartSignal { private get; set; }

		[Inject]
		public PlantMainPhaseStartSignal PlantMainPhaseStartSignal { private get; set; }

		[Inject]
		public ZombieSurprisePhaseWantsInputSignal ZombieSurprisePhaseReallyStartedSignal { private get; set; }

		[Inject]
		public CombatPhaseStartSignal CombatPhaseStartSignal { private get; set; }

		[Inject]
		public GameWonSignal GameWonSignal { private get; set; }

		[Inject]
		public GameLostSignal GameLostSignal { private get; set; }

		[Inject]
		public EnableSurprisePhaseSignal EnableSurprisePhaseSignal { private get; set; }

		[Inject]
		public CurrentNodeConfigGrabber Graboid { private get; set; }

		protected override void OnEnter()
		{
			View.DoIntro();
		}

		public override void OnRegister()
		{
			base.OnRegister();
			PhaseIndicatorController.View = View;

			DrawHandStartSignal.AddListener(HandleDrawHandStartRecord);
			ZombieMainPhaseStartSignal.AddListener(HandleZombieMainPhaseStart);
			MulliganPhaseStartSignal.AddListener(HandleMulliganPhaseStart);
			PlantMainPhaseStartSignal.AddListener(HandlePlantMainPhaseStart);
			ZombieSurprisePhaseReallyStartedSignal.AddListener(HandleZombieSurprisePhaseStart);
			CombatPhaseStartSignal.AddListener(HandleCombatPhaseStart);
			GameWonSignal.AddListener(EndOfGameSignal);
			GameLostSignal.AddListener(EndOfGameSignal);
			EnableSurprisePhaseSignal.AddListener(HandleEnableSurprisePhase);

			// Initial surprise visibility comes from the current node config through Graboid;
			// HandleEnableSurprisePhase can change it later.
			View.SurprisesDisabled = Graboid.GrabCurrentConfig().HideSurpriseVisual;
		}

		public override void OnRemove()
		{
			base.OnRemove();
			DrawHandStartSignal.RemoveListener(HandleDrawHandStartRecord);
			ZombieMainPhaseStartSignal.RemoveListener(HandleZombieMainPhaseStart);
			MulliganPhaseStartSignal.RemoveListener(HandleMulliganPhaseStart);
			PlantMainPhaseStartSignal.RemoveListener(HandlePlantMainPhaseStart);
			ZombieSurprisePhaseReallyStartedSignal.RemoveListener(HandleZombieSurprisePhaseStart);
			CombatPhaseStartSignal.RemoveListener(HandleCombatPhaseStart);
			GameWonSignal.RemoveListener(EndOfGameSignal);
			GameLostSignal.RemoveListener(EndOfGameSignal);
			EnableSurprisePhaseSignal.RemoveListener(HandleEnableSurprisePhase);
		}

		private void HandleDrawHandStartRecord()
		{
			PhaseIndicatorController.SetPhase(Turn.StartingPhase);
		}

		private void HandleZombieMainPhaseStart()
		{
			PhaseIndicatorController.SetPhase(Turn.ZombieMainPhase);
			PhaseIndicatorController.ChangeActiveHero(Turn.ZombieMainPhase);
		}

		private void HandleMulliganPhaseStart()
		{
			PhaseIndicatorController.SetPhase(Turn.MulliganPhase);
		}

		private void HandlePlantMainPhaseStart()
		{
			PhaseIndicatorController.SetPhase(Turn.PlantMainPhase);
			PhaseIndicatorController.ChangeActiveHero(Turn.PlantMainPhase);
		}

		// We want the phase indicator to update itself as the surprise phase is starting, not after the player is dismissing the dialog
		private void HandleZombieSurprisePhaseStart()
		{
			// While surprises are disabled the indicator keeps its current phase and active hero,
			// so the surprise phase is skipped visually.
			if (!View.SurprisesDisabled)
			{
				PhaseIndicatorController.SetPhase(Turn.ZombieSurprisePhase);
				PhaseIndicatorController.ChangeActiveHero(Turn.ZombieSurprisePhase);
			}
		}

		private void HandleCombatPhaseStart()
		{
			PhaseIndicatorController.SetPhase(Turn.CombatPhase);
		}

		/// <summary>
		/// Both a win and a loss move the indicator to GameDonePhase; the MatchResult is not used.
		/// </summary>
		private void EndOfGameSignal(MatchResult result)
		{
			PhaseIndicatorController.SetPhase(Turn.GameDonePhase);
		}

		private void HandleEnableSurprisePhase(bool enableSurprises)
		{
			View.SurprisesDisabled = !enableSurprises;
		}
	}

	public class PhaseIndicatorViewComponent : View, PhaseIndicatorView
	{
		/// <summary>
		/// Starts at ZombieMainPhase until SetPhase is called; GetCurrentPhase reports this field,
		/// not the Animator's state.
		/// </summary>
		Turn CurrentPhase = Turn.ZombieMainPhase;

		[Tooltip("This sprite will be set active if the Surprise phase is disabled.")]
		public SpriteRenderer SurpriseCover;
		private Animator Animator;
		private bool SurprisesCurrentlyDisabled;

		/// <summary>
		/// The setter keeps the SurpriseCover object's active state equal to the flag, so true
		/// shows the cover.
		/// </summary>
		public bool SurprisesDisabled
		{
			get
			{
				return SurprisesCurrentlyDisabled;
			}

			set
			{
				SurprisesCurrentlyDisabled = value;
				SurpriseCover.gameObject.SetActive(SurprisesCurrentlyDisabled);
			}
		}

		public void SetPhase(Turn newPhase)
		{
			CurrentPhase = newPhase;
			// The Animator receives the Turn's numeric value, so the controller's Phase conditions
			// must match Turn's enum values.
			Animator.SetInteger("Phase", (int)newPhase);
		}

		public Turn GetCurrentPhase()
		{
			return CurrentPhase;
		}

		protected override void Start()
		{
			base.Start();
			// Animator is fetched only here, so SetPhase and DoIntro depend on Start having run
			// first.
			Animator = GetComponent<Animator>();
		}

		public void DoIntro()
		{
			// Called from the mediator's OnEnter to fire the shared enter trigger.
			Animator.SetTrigger(AnimatorParameters.EnterTrigger.Id);
		}
	}
}
