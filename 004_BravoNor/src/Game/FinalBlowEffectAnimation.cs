/*
 * Plays the final blow sequence as an effect animation. On start it loads the config, takes a
 * camera handle and dispatches the local or opponent explosion signal. It slows LeanTween and the
 * animators under the root, queues zoom-in and delayed zoom-out tweens, closes settings and hides
 * the top HUD. At zoom-out start, time returns to normal speed. When every tween in the runner
 * finishes, the camera handle is returned and, after DelayAfterZoomOut, completion is signalled
 * and the HUD override removed.
 */
using Assets.Scripts.Game;
using strange.extensions.context.api;
using BravoNor;
using BravoNor.Common;
using BravoNor.UI;
using BravoNor.SettingsScreen;
using UnityEngine;
using BravoNor.Utilities;

namespace BravoNor.Game
{
	public class FinalBlowEffectAnimation : EffectAnimation
	{
		private const string FINAL_BLOW_CONFIG_PATH = "Pacing/FinalBlowConfig";

		public bool IsLocalPlayer;

		[Inject]
		public ResourceInstantiator ResourceInstantiator { private get; set; }

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject RootView { private get; set; }

		[Inject]
		public TweenFactory TweenFactory { private get; set; }

		[Inject]
		public CameraController CameraController { private get; set; }

		[Inject]
		public ShowOpponentFinalBlowExplosionSignal ShowOpponentFinalBlowExplosionSignal { private get; set; }

		[Inject]
		public ShowLocalFinalBlowExplosionSignal ShowLocalFinalBlowExplosionSignal { private get; set; }

		[Inject]
		public GenericSoundSignal SoundSignal { private get; set; }

		[Inject]
		public OverrideTopHudConfigSignal OverrideTopHudConfigSignal { private get; set; }

		[Inject]
		public RemoveOverrideTopHudConfigSignal RemoveOverrideTopHudConfigSignal { private get; set; }

		[Inject]
		public CloseSettingsScreenSignal CloseSettingsScreenSignal { private get; set; }

		private readonly TweenGroupRunner TweenRunner = new TweenGroupRunner();

		private CameraHandle CameraHandle;
		private TimeScaler TimeScaler;
		private FinalBlowConfigAsset Config;
		private bool Complete;

		public override bool IsCompleted()
		{
			return Complete;
		}

		/// <summary>
		/// Matches IsCompleted, so the queue cannot move past this animation before the whole
		/// sequence ends.
		/// </summary>
		public override bool CanYield()
		{
			return Complete;
		}

		protected override void OnStarted()
		{
			// Config must load first because StartSlowdown and StartZoomAnimation read it. The
			// camera handle must exist before StartZoomAnimation reads its position.
			Config = ResourceInstantiator.LoadResource<FinalBlowConfigAsset> (FINAL_BLOW_CONFIG_PATH);
			CameraHandle = CameraController.AcquireHandle ();

			StartKaboomAnimation ();
			StartSlowdown ();
			StartZoomAnimation ();
			CloseSettingsScreenSignal.Dispatch ();
			OverrideTopHudConfigSignal.Dispatch(TopHudConfig.HiddenConfig);
		}

		private void StartZoomAnimation()
		{
			Vector3 currentPosition = CameraHandle.GetPosition();

			Vector2 newPositionRaw = IsLocalPlayer ? Config.LocalHeroZoomPosition : Config.OpponentHeroZoomPosition;
			Vector3 newPosition = new Vector3(newPositionRaw.x, newPositionRaw.y, currentPosition.z);

			// OnComplete is set before the tweens are added so the end of the group is never
			// missed.
			TweenRunner.OnComplete = HandleAnimationComplete;
			AddZoomInTween (currentPosition, newPosition);
			// Zoom-in and zoom-out are added together. The zoom-out tweens carry a start delay
			// instead of being queued later, so one runner tracks the full in-and-out cycle.
			AddZoomOutTween (currentPosition, newPosition);
			AddZoomOutStartCall();

			SoundSignal.Dispatch(GenericSoundData.GetInstance("Play_FinalBlow_ZoomIn"));
		}

		private void StartSlowdown ()
		{
			TimeScaler = new TimeScaler (RootView);
			// HeroSlowdownSpeed stays in effect until HandleZoomOutStart restores a scale of 1.
			TimeScaler.SetTimeScale (Config.HeroSlowdownSpeed);
		}

		private void StartKaboomAnimation ()
		{
			if (IsLocalPlayer)
			{
				ShowLocalFinalBlowExplosionSignal.Dispatch ();
			}
			else
			{
				ShowOpponentFinalBlowExplosionSignal.Dispatch ();
			}
		}

		private void AddZoomOutStartCall ()
		{
			float zoomOutStartTime = GetZoomOutStartTime ();
			// Fires at the same offset as the zoom-out tween delay. With HeroZoomTime 0.5 and
			// HeroZoomOutDelay 1, both happen at 1.5.
			TweenFactory.DelayedCall (zoomOutStartTime, HandleZoomOutStart);
		}

		private void AddZoomInTween(Vector3 currentPosition, Vector3 newPosition)
		{
			LTDescr positionTween = TweenFactory.Value (RootView, CameraHandle.UpdateZoomPosition, currentPosition, newPosition, Config.HeroZoomTime);
			// The zoom-in starts from the camera's current desired size and ends at
			// HeroZoomCameraSize.
			LTDescr sizeTween = TweenFactory.Value (RootView, CameraHandle.UpdateZoomSize, CameraHandle.GetDesiredSize(), Config.HeroZoomCameraSize, Config.HeroZoomTime);

			positionTween.setEase(Config.ZoomInTweenType);
			sizeTween.setEase (Config.ZoomInTweenType);

			TweenRunner.AddTween(positionTween);
			TweenRunner.AddTween(sizeTween);
		}

		private void AddZoomOutTween(Vector3 currentPosition, Vector2 newPosition)
		{
			// Reverses the zoom-in, from the zoomed position back to the starting one, keeping the
			// starting z.
			LTDescr positionTween = TweenFactory.Value (RootView, CameraHandle.UpdateZoomPosition, new Vector3(newPosition.x, newPosition.y, currentPosition.z), currentPosition, Config.HeroZoomOutTime);
			LTDescr sizeTween = TweenFactory.Value (RootView, CameraHandle.UpdateZoomSize, Config.HeroZoomCameraSize, CameraHandle.GetDesiredSize(), Config.HeroZoomOutTime);

			float delay = GetZoomOutStartTime ();
			positionTween.setDelay (delay);
			sizeTween.setDelay (delay);

			positionTween.setEase (Config.ZoomOutTweenType);
			sizeTween.setEase (Config.ZoomOutTweenType);

			TweenRunner.AddTween (positionTween);
			TweenRunner.AddTween (sizeTween);
		}

		private float GetZoomOutStartTime()
		{
			// Zoom-in length plus the hold before zooming out. This is the point where both the
			// zoom-out tweens and the time scale reset begin.
			float time = Config.HeroZoomTime + Config.HeroZoomOutDelay;
			return time;
		}

		private void HandleZoomOutStart()
		{
			TimeScaler.SetTimeScale(1.0f);
			SoundSignal.Dispatch(GenericSoundData.GetInstance("Play_FinalBlow_ZoomOut"));
		}

		private void HandleAnimationComplete()
		{
			// The handle is returned as soon as the camera is back, but completion waits
			// DelayAfterZoomOut more seconds.
			CameraController.ReturnHandle(CameraHandle);
			TweenFactory.DelayedCall (Config.DelayAfterZoomOut, HandleComplete);
		}

		private void HandleComplete()
		{
			// Complete is set before dispatch, so listeners reacting to CompleteSignal already see
			// IsCompleted as true.
			Complete = true;
			CompleteSignal.Dispatch(this);
			RemoveOverrideTopHudConfigSignal.Dispatch();
		}
	}
}
