/*
 * Fades a view's alpha between 0 and 1 over real time. Show and hide requests start a linear lerp
 * from the current alpha, LateUpdate writes each step to the view, and on reaching the end time
 * the matching fully shown or fully hidden signal fires. Registration snaps alpha to the view's
 * start state.
 */
using BravoNor.Common;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.UI
{
	public class FaderViewMediator : Mediator
	{
		[Inject]
		public FaderView View { private get; set; }

		[Inject]
		public TimeProvider TimeProvider { private get; set; }

		float Start;
		float Current;
		float Target;
		float LerpStartTime;
		float LerpEndTime;
		bool ReachedTarget;
		Signal OnReachedTargetSignal;

		public override void OnRegister()
		{
			View.ShowRequestedSignal.AddListener(HandleShowRequested);
			View.HideRequestedSignal.AddListener(HandleHideRequested);

			float targetAlpha = View.StartShown ? 1.0f : 0.0f;
			SnapTo(targetAlpha);
		}

		public override void OnRemove()
		{
			View.ShowRequestedSignal.RemoveListener(HandleShowRequested);
			View.HideRequestedSignal.RemoveListener(HandleHideRequested);
		}

		void HandleShowRequested()
		{
			OnReachedTargetSignal = View.BecameFullyShownSignal;
			StartLerpTo(1.0f, View.ShowFaderTime);
		}

		void HandleHideRequested()
		{
			OnReachedTargetSignal = View.BecameFullyHiddenSignal;
			StartLerpTo(0.0f, View.HideFaderTime);
		}

		void StartLerpTo(float target, float time)
		{
			LerpStartTime = TimeProvider.GetRealTimeSinceStartup();
			LerpEndTime = LerpStartTime + time;

			// Starting from Current lets a hide requested mid-show reverse from the alpha already
			// on screen.
			Start = Current;
			Target = target;
			ReachedTarget = false;
		}

		void LateUpdate()
		{
			if (!ReachedTarget)
			{
				float time = TimeProvider.GetRealTimeSinceStartup();
				// ReachedTarget is written through the out parameter, so after the final frame
				// applies Target exactly, updates stop.
				float interpolator = CalcInterpolator(time, out ReachedTarget);

				float alpha = Start + (Target - Start) * interpolator;

				View.SetColorAlpha (alpha);
				Current = alpha;

				if (ReachedTarget && OnReachedTargetSignal != null)
				{
					OnReachedTargetSignal.Dispatch();
				}
			}
		}

		private float CalcInterpolator(float currentTime, out bool reachedTarget)
		{
			if (currentTime < LerpStartTime)
			{
				reachedTarget = false;
				return 0.0f;
			}
			else if (currentTime >= LerpEndTime)
			{
				// A zero fade time makes end equal start, so this branch is taken and the division
				// below is never reached.
				reachedTarget = true;
				return 1.0f;
			}
			else
			{
				reachedTarget = false;
				// E.g. start 2.0 s, end 3.0 s, time 2.5 s gives 0.5.
				return (currentTime - LerpStartTime) / (LerpEndTime - LerpStartTime);
			}
		}

		void SnapTo(float alpha)
		{
			Start = Current = Target = alpha;
			// With both times at -1, a later time reads as past the end, so the next LateUpdate
			// applies the snapped alpha and stops.
			LerpStartTime = -1.0f;
			LerpEndTime = -1.0f;
		}
	}
}
