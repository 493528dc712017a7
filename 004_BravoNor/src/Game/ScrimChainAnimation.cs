/*
 * Plays a sequence of scrim prefabs one after another. PreloadPrefab instantiates each listed path
 * under the context view and logs any that are missing. Starting takes the first scrim off the
 * list, hooks its animator's Complete and WaitForInput states, and fires the Enter trigger. In the
 * wait state, the next input fires the Next trigger. When a scrim completes, it is destroyed and
 * the next one starts; when the list is empty, the chain is complete.
 */
using System.Collections.Generic;
using UnityEngine;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Application;
using strange.extensions.context.api;

namespace BravoNor.Game{

	public class ScrimChainAnimation : EffectAnimation {
		/// <summary>
		/// Prefix joined to each asset path; "Intro" loads "Prefabs/Intro".
		/// </summary>
		private const string SCRIM_PREFAB_PATH = "Prefabs/";

		public List<string> ScrimAssetPaths = new List<string>();
		private readonly List<GameObject> ScrimObjects = new List<GameObject>();

		[Inject]
		public ObjectLifecycleManager ObjectLifecycleManager { private get; set; }
		[Inject]
		public ResourceInstantiator ResourceInstantiator { private get; set; }
		[Inject]
		public InputNotifier InputNotifier { private get; set; }
		[Inject]
		public ChannelLogger Logger { private get; set; }
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject ContextView { private get; set; }

		private bool IsComplete;
		private GameObject ActiveScrim;
		private Animator Animator;
		private StateMachineBehaviourListener AnimatorListener;

		/// <summary>
		/// Must run before the animation starts; if nothing was preloaded, OnStarted completes the
		/// chain at once.
		/// </summary>
		public virtual void PreloadPrefab()
		{
			foreach (var path in ScrimAssetPaths)
			{
				var goScrim = ResourceInstantiator.InstantiatePrefabWithoutContextAdd(SCRIM_PREFAB_PATH + path, ContextView);
				if (goScrim != null)
				{
					ScrimObjects.Add(goScrim);
				}
				else
				{
					Logger.LogError(LogChannels.GAME, "Missing Scrim Prefab: " + SCRIM_PREFAB_PATH + path);
				}
			}
		}

		public override bool IsCompleted() { return IsComplete; }
		/// <summary>
		/// The chain never reports itself yieldable; only IsCompleted changes when the last scrim
		/// ends.
		/// </summary>
		public override bool CanYield()  { return false; }

		protected override void OnStarted()
		{
			ActivateNextScrim();
		}
		
		private void ActivateNextScrim()
		{
			if (ScrimObjects.Count > 0)
			{
				ActiveScrim = ScrimObjects[0];
				// Scrims are consumed from the front, so the chain cannot be replayed after it has
				// run.
				ScrimObjects.RemoveAt(0);
				
				StartAnimation();
			}
			else
			{
				HandleChainComplete();
			}
		}
		
		private void StartAnimation ()
		{
			Animator = ActiveScrim.GetComponent<Animator>();

			AnimatorListener = ActiveScrim.GetComponent<StateMachineBehaviourListener>();
			// The listener is given the animator before any state actions are registered.
			AnimatorListener.SetAnimator(Animator);
			AnimatorListener.RegisterEnterAction(AnimatorTags.Complete.Id, HandleScrimComplete);
			AnimatorListener.RegisterEnterAction(AnimatorTags.WaitForInput.Id, HandleEnteredWaitForInputState);
			
			Animator.SetTrigger(AnimatorParameters.EnterTrigger.Id);
		}

		private void HandleWaitForInput()
		{
			// Input is subscribed only once the wait state is entered, so input that arrives
			// earlier does not advance the scrim.
			InputNotifier.AddInputStartHandler(HandleInputReceived);
		}

		private void HandleInputReceived()
		{
			// Unsubscribing first means one input advances exactly one step.
			InputNotifier.RemoveInputStartHandler(HandleInputReceived);
			Animator.SetTrigger(AnimatorParameters.NextTrigger.Id);
		}

		private void HandleEnteredWaitForInputState(object sender, StateMachineBehaviourListener.AnimatorEventArgs animatorEventArgs)
		{
			HandleWaitForInput();
		}

		private void HandleScrimComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs animatorEventArgs)
		{
			AnimatorListener.UnRegisterEnterAction(AnimatorStates.HiddenState.Id, HandleScrimComplete);
			// The finished scrim is destroyed before the next one is activated.
			ObjectLifecycleManager.Destroy(ActiveScrim);
			ActivateNextScrim();
		}
		
		private void HandleChainComplete()
		{
			IsComplete = true;
		}
	}
}
