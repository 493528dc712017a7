/*
 * Plays a tutorial prefab as an effect animation. On start it instantiates the prefab under the
 * root view and listens to its signals. A missing prefab is logged and completes at once. Each
 * time the view waits for input, a one-shot input handler advances it by one step. When the view
 * reports completion, the animation destroys it and dispatches its own complete signal.
 */
using BravoNor.Application;
using BravoNor.Engine;
using strange.extensions.context.api;
using UnityEngine;

namespace BravoNor.Game
{
	public class TutorialAnimation : EffectAnimation
	{
		public string PrefabPath;
		private bool IsComplete;
		private TutorialView View;

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject RootView { private get; set; }

		[Inject]
		public ResourceInstantiator ResourceInstantiator { private get; set; }

		[Inject]
		public InputNotifier InputNotifier { private get; set; }

		[Inject]
		public ObjectLifecycleManager DestroyerOfObjects { private get; set; }

		[Inject]
		public ChannelLogger Logger { private get; set; }

		public override bool IsCompleted()
		{
			return IsComplete;
		}

		public override bool CanYield()
		{
			// It never yields, so the queue waits for the tutorial to finish.
			return false;
		}

		protected override void OnStarted()
		{
			View = ResourceInstantiator.InstantiatePrefab<TutorialView>(PrefabPath, RootView);

			if (null == View)
			{
				Logger.LogError("GAME", "No tutorial prefab at " + PrefabPath);
				Complete();
				return;
			}

			View.WaitForInputSignal.AddListener(HandleWaitForInput);
			View.CompleteSignal.AddListener(HandleViewComplete);
		}

		private void Complete()
		{
			IsComplete = true;
			DestroyView();
			CompleteSignal.Dispatch(this);
		}

		private void DestroyView()
		{
			if (null != View)
			{
				DestroyerOfObjects.Destroy(View.GetGameObject());
			}
		}

		private void HandleWaitForInput()
		{
			InputNotifier.AddInputStartHandler(HandleInputReceived);
		}

		private void HandleInputReceived()
		{
			// Unregistering first means one input press advances only one step until the view asks
			// again.
			InputNotifier.RemoveInputStartHandler(HandleInputReceived);
			View.ShowNextStep();
		}

		private void HandleViewComplete()
		{
			Complete();
		}
	}
}
