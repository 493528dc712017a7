/*
 * Drives an animated message bubble. Show sends the enter trigger to the Animator, directly or
 * after a coroutine delay. Hide cancels any pending delayed show and sends the hidden trigger.
 * When the animator enters the hidden state, the listener set up in Awake dispatches
 * CompleteSignal. Each LateUpdate resizes the background around the text and places the
 * tap-to-continue object. The setters called after instantiation (type, narrator, text, position)
 * rely on the fields Awake fills, so they must run after Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using BravoNor.Core.Data;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using System.Collections;
using BravoNor.Common;
using BravoNor.CopernicusEvents;

namespace BravoNor.Game
{
	/// <summary>
	/// Awake fetches the Animator, BoxCollider2D and listener with GetComponent, so these
	/// attributes make sure each one exists. ExecuteInEditMode makes LateUpdate run in the editor
	/// too, so the background is refitted while editing.
	/// </summary>
	[RequireComponent(typeof(Animator))]
	[RequireComponent(typeof(BoxCollider2D))]
	[ExecuteInEditMode]
	[RequireComponent(typeof(StateMachineBehaviourListener))]
	public class FTUEMessageViewComponent : View, FTUEMessageView
	{
		public Image Background;
		public TMPro.TextMeshProUGUI TextField;
		public GameObject TapToContinue;
		public Vector2        TapToContinuePosition;

		public GameObject     PlantsNarrator;
		public GameObject     ZombiesNarrator;
		/// <summary>
		/// Passed to BackgroundAdjuster on every LateUpdate. SetCardCalloutProperties overwrites it
		/// with CardCalloutTextPadding.
		/// </summary>
		public float          TextPadding = 0.5f;
		/// <summary>
		/// Added to this object's position to place a tweened card. GetTargetCardPosition then
		/// raises y by half the background height.
		/// </summary>
		public Vector3        CardOffsetFromTop = new Vector3(0, -0.5f, -1);

		public float CardCalloutTextPadding = 2.5f;
		public Vector2 CardCalloutTextPosition = new Vector2(0, -0.25f);

		public float CardAnimationTime           = 0.5f;
		public LeanTweenType CardAnimationCurve = LeanTweenType.easeOutQuart;

		public readonly Signal CompleteSignal = new Signal();

		private Animator  Animator;
		private Collider2D Collider;
		private MessageNarratorView NarratorView;

		protected override void Awake()
		{
			base.Awake();
			// NarratorView exists only after Awake, so a SetNarrator call before Awake would fail
			// on a null reference.
			NarratorView = new MessageNarratorView (PlantsNarrator, ZombiesNarrator);
			Collider = GetComponent<BoxCollider2D> ();
			Animator = GetComponent<Animator>();

			AnimatorSyncer.SyncAnimator (Animator);
			SetupStateMachineListener ();
		}

		private void SetupStateMachineListener()
		{
			StateMachineBehaviourListener changeListener = GetComponent<StateMachineBehaviourListener>();
			changeListener.SetAnimator (Animator);
			// This registration is the only path from the hidden animator state to CompleteSignal.
			// Without it, Hide would never report completion.
			changeListener.RegisterEnterAction (AnimatorStates.HiddenState.Id, HandleHiddenState);
		}

		public void SetText(string text)
		{
			TextField.text = text;
		}

		public void Show()
		{
			SendTrigger (AnimatorParameters.EnterTrigger);
		}

		/// <summary>
		/// Hide or CancelDelay before the delay elapses stops the coroutine, so the bubble is not
		/// shown.
		/// </summary>
		public void Show(float delay)
		{
			StartCoroutine (ShowWithDelay (delay));
		}

		private IEnumerator ShowWithDelay(float delay)
		{
			yield return new WaitForSeconds (delay);
			Show ();
		}

		public void Hide()
		{
			CancelDelay ();
			SendTrigger (AnimatorParameters.HiddenTrigger);
		}

		public void CancelDelay()
		{
			// StopAllCoroutines stops every coroutine on this behaviour, not only ShowWithDelay.
			StopAllCoroutines ();
		}

		#region Animation Events

		private void SendTrigger(AnimationParameter parameter)
		{
			Animator.SetTrigger (parameter.Id);
		}

		private void HandleHiddenState(object sender, StateMachineBehaviourListener.AnimatorEventArgs animatorEventArgs)
		{
			CompleteSignal.Dispatch ();
		}

		#endregion

		#region FTUEMessageView
		public CopernicusFunnelEventsVersionThree TelemetryEvent { get; set; }

		public void SetType(MessageViewType type)
		{
			if (type == MessageViewType.CardCallout)
			{
				SetCardCalloutProperties ();
			}
		}


		/// <summary>
		/// The text offset is added to the current anchored position, so each call shifts the text
		/// again. For example, anchored (1, 2) with the default (0, -0.25) becomes (1, 1.75).
		/// </summary>
		private void SetCardCalloutProperties()
		{
			TextPadding = CardCalloutTextPadding;

			if (null != TextField)
			{
				Vector2 position = TextField.rectTransform.anchoredPosition;
				position.y += CardCalloutTextPosition.y;
				position.x += CardCalloutTextPosition.x;

				TextField.rectTransform.anchoredPosition = position;
			}
		}

		public void SetTapToContinueIsVisible (bool isVisible)
		{
			TapToContinue.SetActive(isVisible);
		}

		public void SetNarrator(MessageNarrator narrator)
		{
			NarratorView.SetNarratorType(narrator);

			// Without a narrator, x is set to 0 and y is kept. This also undoes any x shift from
			// the card callout offset.
			if (narrator == MessageNarrator.None)
			{
				MoveTextToCenter ();
			}
		}

		private void MoveTextToCenter()
		{
			if (null != TextField)
			{
				var rect = TextField.GetComponent<RectTransform> ();
				var position = rect.anchoredPosition;
				position.x = 0;
				rect.anchoredPosition = position;
			}
		}

		public void SetPosition(float x, float y)
		{
			// Only x and y are replaced; the world z is kept.
			Vector3 position = gameObject.transform.position;
			position.x = x;
			position.y = y;
			gameObject.transform.position = position;
		}

		/// <summary>
		/// Runs every frame, so the background follows any text change with no explicit refresh
		/// call.
		/// </summary>
		public void LateUpdate()
		{
			BackgroundAdjuster.AdjustBackgroundRectTransform (Background, TextField, TextPadding);
			BackgroundAdjuster.AdjustTapToContinueText (Background, TapToContinue, TapToContinuePosition);
		}

		public GameObject GetGameObject()
		{
			return gameObject;
		}

		public bool Overlaps(Vector2 point)
		{
			return Collider.OverlapPoint(point);
		}

		public Signal GetCompleteSignal ()
		{
			return CompleteSignal;
		}

		public bool IsHidden()
		{
			// Checks layer 0 only. During a transition the current state is still the source
			// state, so this stays false until hidden is actually entered.
			return Animator.GetCurrentAnimatorStateInfo (0).shortNameHash == AnimatorStates.HiddenState.Id;
		}
		#endregion

		#region Animation

		public LTDescr CreateCardTween(GameObject card, TweenFactory tweenFactory)
		{
			Vector3 target = GetTargetCardPosition();
			LTDescr tween = tweenFactory.Move (card, target, CardAnimationTime);
			tween.tweenType = CardAnimationCurve;
			return tween;
		}

		/// <summary>
		/// Example: position (2, 1, 0) plus offset (0, -0.5, -1) with a background 3 high gives (2,
		/// 2, -1), i.e. 1 - 0.5 + 1.5 for y.
		/// </summary>
		private Vector3 GetTargetCardPosition()
		{
			Vector3 targetPosition = transform.position;
			targetPosition += CardOffsetFromTop;

			if (null != Background)
			{
				float height = Background.rectTransform.rect.height;
				targetPosition.y += height * 0.5f;
			}

			return targetPosition;
		}

		#endregion
	}
}
