using UnityEngine;


[System.Serializable]
public class AnimationEntry {

	/// <summary>
	/// Name of the animation that will be played
	/// </summary>
	[SerializeField]
	public string AnimationToPlay;

	/// <summary>
	/// Set this to make the step handler wait for the animation to complete
	/// </summary>
	[SerializeField]
	public bool WaitForCompletion = true;
};


/// <summary>
/// Prefab step handler for playing animations on start and end of a step.
/// </summary>
[AddComponentMenu("Carrot/Prefab State Machine/Prefab Step Bind To Animation")]
public class CarrotPrefabStepBindToAnimation : CarrotPrefabStepHandler {

	/// <summary>
	/// AnimationEntry for the start state
	/// </summary>
	[SerializeField]
	public AnimationEntry StartAnimation;
	
	/// <summary>
	/// AnimationEntry for the stop state
	/// </summary>
	[SerializeField]
	public AnimationEntry EndAnimation;

	private bool Playing = false;
	private string AnimationPlaying;
	
	public override PrefabStepHandlerResponse HandlePrefabStep( PrefabStateMachineStep state ) {
		if (state == PrefabStateMachineStep.Start) {
			return Activate( StartAnimation );
		}

		if (state == PrefabStateMachineStep.Stop) {
			return Activate( EndAnimation );
		}

		// for all other states, we're not handling anything in this handler
		return PrefabStepHandlerResponse.Unhandled;
	}
	
	/// <summary>
	/// Activates the animation 
	/// </summary>
	/// <returns>A PrefabStepHandlerResponse indicating whether or not this step handler blocks on the prefab state change.</returns>
	public PrefabStepHandlerResponse Activate( AnimationEntry animationEntry ) {
		var result = PrefabStepHandlerResponse.Unhandled;

		// An empty animation name does nothing and never blocks.
		if (string.IsNullOrEmpty( animationEntry.AnimationToPlay ) == true) {
			return result;
		}

		var animator = GetComponent<Animator>();
		// With no Animator the step is Unhandled even when an animation is named.
		if (animator) {
			animator.Play( animationEntry.AnimationToPlay );

			if (animationEntry.WaitForCompletion) {
				Playing = true;
				AnimationPlaying = animationEntry.AnimationToPlay;
				result = PrefabStepHandlerResponse.Blocking;
			} else {
				result = PrefabStepHandlerResponse.Handled;
			}
		}

		return result;
	}

	public void Update() {
		if (Playing) {
			var animator = GetComponent<Animator>();
			if (animator) {
				var state = animator.GetCurrentAnimatorStateInfo(0);
				if (state.IsName(AnimationPlaying)) {
					// normalizedTime counts loops, so for example 1.0 is the end of one loop. The
					// step completes once the first loop has finished, whatever the clip length.
					if (state.normalizedTime >= 1f) {
						// We finished playing the animation so go ahead and fire the StepDone event.
						OnAnimationEnd();
					}
				}
			}
		}
	}

	private void OnAnimationEnd() {
		Playing = false;
		Debug.Log("StepDone");
		StepDone();
	}
}
