/*
 * Plays a cutscene prefab as an effect animation, with loading kept separate from starting.
 * PreloadPrefab begins an async load. OnStarted plays at once if the prefab is in, and completes
 * at once if the load ended without one. Otherwise it sets StartRequestedWhileLoading so
 * OnCutsceneLoaded calls OnStarted again. Playing instantiates the prefab, listens to the view's
 * complete and yield signals, sends the enter trigger and reports the start funnel event. The
 * complete signal reports the end event and destroys the instance, while an early yield lets
 * CanYield turn true before IsCompleted.
 */
using UnityEngine;
using BravoNor.Progression;
using BravoNor.Core.Data;
using BravoNor.CopernicusEvents;

namespace BravoNor.Game
{
	public class CutsceneAnimation : EffectAnimation
	{
		/// <summary>
		/// Prefix joined to Config.AssetPath to form the resource path.
		/// </summary>
		private const string PREFAB_PATH = "Prefabs/";
		private const string VIEW_YIELD_AUDIO_EVENT = "Play_AutoGUI_Cutscene_Click";

		public CutsceneEventConfig Config;

		bool IsComplete;
		bool Yielding;
		CutsceneViewComponent View;
		GameObject AnimResource;
		GameObject AnimInstance;
		bool StartRequestedWhileLoading;
		ResourceLoadRequest ResourceLoadRequest;

		[Inject]
		public ObjectLifecycleManager ObjectLifecycleManager { private get; set; }

		[Inject]
		public ResourceLoader ResourceLoader { private get; set; }

		[Inject]
		public GameObjectInstantiator GameObjectInstantiator { private get; set; }
		
		[Inject]
		public FunnelProgressTracker FunnelProgressTracker { private get; set; }

		[Inject]
		public SoundManagerInterface SoundManager { private get; set; }

		[Inject( strange.extensions.context.api.ContextKeys.CONTEXT_VIEW )]
		public GameObject ContextView { private get; set; }

		public virtual void PreloadPrefab ()
		{
			// A non-null ResourceLoadRequest is how OnStarted tells that the load is still
			// pending.
			ResourceLoadRequest = ResourceLoader.LoadResourceAsync<GameObject>(PREFAB_PATH + Config.AssetPath, OnCutsceneLoaded);
		}


		private void OnCutsceneLoaded(GameObject cutsceneResource)
		{
			AnimResource = cutsceneResource;
			// Clearing the request marks the load as finished even when cutsceneResource is null.
			ResourceLoadRequest = null;
			// If the queue has already started this animation while the prefab was still loading,
			// playback begins now, or the animation completes when no prefab came.
			if (StartRequestedWhileLoading)
			{
				OnStarted();
			}
		}

		public override bool IsCompleted ()
		{
			return IsComplete;
		}

		public override bool CanYield()
		{
			return Yielding;
		}

		protected override void OnStarted ()
		{
			if (IsViewLoaded())
			{
				StartAnimation();
			}
			else if (ResourceLoadRequest == null)
			{
				// The load finished without a prefab, so there is nothing to play.
				IsComplete = true;
			}
			else
			{
				StartRequestedWhileLoading = true;
			}
		}
		
		bool IsViewLoaded ()
		{
			// Both must hold: the request is cleared and a resource actually arrived.
			return ResourceLoadRequest == null && AnimResource != null;
		}

		void StartAnimation ()
		{
			AnimInstance = GameObjectInstantiator.InstantiatePrefabWithoutContextAdd(AnimResource, ContextView);
			View = AnimInstance.GetComponentInChildren<CutsceneViewComponent>();
			View.GetCompleteSignal().AddListener(HandleViewComplete);
			View.GetYieldSignal().AddListener(HandleEarlyYield);
			// The config stores the funnel events as ints; they are cast back to the enum and kept
			// on the view so HandleViewComplete can read the end event.
			View.StartFunnelEvent = (CopernicusFunnelEventsVersionThree)Config.StartTelemetryEvent;
			View.EndFunnelEvent = (CopernicusFunnelEventsVersionThree)Config.EndTelemetryEvent;
			View.SendTrigger(AnimatorParameters.EnterTrigger);

			// The start event is reported unless it is NoEventsCompleted.
			if (View.StartFunnelEvent != null && View.StartFunnelEvent != CopernicusFunnelEventsVersionThree.NoEventsCompleted)
			{
				FunnelProgressTracker.CompleteEvent(View.StartFunnelEvent.Value);
			}
		}

		void HandleViewComplete ()
		{
			IsComplete = true;
			if (View.EndFunnelEvent != null)
			{
				FunnelProgressTracker.CompleteEvent(View.EndFunnelEvent.Value);
			}
			
			View.GetCompleteSignal().RemoveListener(HandleViewComplete);

			// Only the complete listener is removed, just before the instance is destroyed.
			ObjectLifecycleManager.Destroy(AnimInstance);
		}

		void HandleEarlyYield () 
		{
			SendYieldAudioEvent();
			// Yielding changes only CanYield; IsComplete still waits for the view's complete
			// signal.
			Yielding = true;
		}

		void SendYieldAudioEvent ()
		{
			SoundManager.GenericSoundEvent(VIEW_YIELD_AUDIO_EVENT, null);
		}
	}
}
