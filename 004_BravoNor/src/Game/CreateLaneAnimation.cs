/*
 * Plays a lane rollout: it instantiates the prefab at AssetId under the context view, starts its
 * intro and finishes when the view's complete signal fires. A missing prefab is logged and the
 * animation counts as finished at once, so the queue is not held up.
 */
using UnityEngine;
using BravoNor.Engine;

namespace BravoNor.Game
{
	public class CreateLaneAnimation : EffectAnimation
	{
		public int LaneId;
		public string AssetId;

		LaneRolloutView View = null;
		bool IsComplete = false;

		[Inject]
		public ResourceInstantiator ResourceInstantiator { private get; set; }

		[Inject]
		public ChannelLogger Logger { private get; set; }

		[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
		public GameObject RootView { private get; set; }

		public override bool IsCompleted ()
		{
			return IsComplete;
		}

		public override bool CanYield()
		{
			return IsComplete;
		}

		protected override void OnStarted ()
		{
			View = ResourceInstantiator.InstantiatePrefab<LaneRolloutView>(AssetId, RootView);

			if (null == View)
			{
				Logger.LogError("GAME", "No lane rollout view found at: " + AssetId);
				IsComplete = true;
				return;
			}

			View.CompleteSignal.AddListener(HandleAnimationComplete);
			View.PlayIntro();
		}

		void HandleAnimationComplete() {
			// The listener is removed before the completion flag is set, so a later dispatch from
			// the same view does not reach this handler again.
			View.CompleteSignal.RemoveListener(HandleAnimationComplete);
			IsComplete = true;
		}
	}
}
