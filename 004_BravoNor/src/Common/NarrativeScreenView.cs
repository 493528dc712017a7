/*
 * Abstract base view that plays an animation and then waits for a tap. Awake stretches the
 * collider to the screen size and hooks up the tap gesture, and Start enables the animator. Update
 * polls animator layer 0 each frame, and taps are accepted once its current state has run out or
 * AllowDismiss has been called. The first accepted tap plays a click sound and dispatches
 * DoneSignal, and later taps are ignored.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TouchScript.Gestures;
using UnityEngine;

namespace BravoNor.Common
{
	[RequireComponent(typeof (StateMachineBehaviourListener))]
	[RequireComponent(typeof (Animator))]
	[RequireComponent(typeof (TapGesture))]
	[RequireComponent(typeof (BoxCollider))]
	public abstract class NarrativeScreenView : View
	{
		private const string TAPPED_AUDIO_EVENT = "Play_AutoGUI_Cutscene_Click";
		#region Injected Services
		[Inject]
		public SoundManagerInterface SoundManager { private get; set; }
		#endregion // Injected Services

		public TapGesture TapGesture;
		public BoxCollider BoxCollider;
		public bool AllowClick;
		public Signal DoneSignal = new Signal();

		private Animator Animator;
		private bool DoneSignalDispatched;

		protected override void Awake()
		{
			base.Awake();

			BoxCollider = GetComponent<BoxCollider>();
			BoxCollider.center = new Vector3( 0f, 0f, -5f );
			BoxCollider.size = new Vector3( Screen.width, Screen.height, 1f );

			TapGesture = GetComponent<TapGesture>();
			TapGesture.Tapped += HandleTapped;

			Animator = GetComponent<Animator>();
		}

		protected override void Start()
		{
			base.Start();
			Animator.enabled = true;
		}

		protected override void OnDestroy()
		{
			TapGesture.Tapped -= HandleTapped;
			base.OnDestroy();
		}

		private void Update()
		{
			if( IsAnimatorComplete() )
			{
				AllowDismiss();
			}
		}

		private bool IsAnimatorComplete()
		{
			// Once AllowClick is true this returns false at once, so the animator is no longer
			// queried.
			if( Animator != null && !AllowClick )
			{
				AnimatorStateInfo info = Animator.GetCurrentAnimatorStateInfo( 0 );
				float length = info.length;
				// Remaining time is length*(1-normalizedTime): a 2 s state at normalizedTime 0.5
				// leaves 1 s, and at 1 or more the result is zero or less.
				float leftOverTime = length - ( info.normalizedTime*length );

				return leftOverTime <= 0f;
			}

			return false;
		}

		public void AllowDismiss()
		{
			AllowClick = true;
		}

		public void HandleTapped( object sender, System.EventArgs e )
		{
			if( AllowClick && !DoneSignalDispatched )
			{
				SoundManager.GenericSoundEvent( TAPPED_AUDIO_EVENT );
				DoneSignal.Dispatch();
				DoneSignalDispatched = true;
			}
		}
	}
}
