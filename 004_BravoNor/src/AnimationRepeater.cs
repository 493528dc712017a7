using UnityEngine;
using JetBrains.Annotations;

/// <summary>
/// Driven by animation events: RepeatStart records where the repeat begins, and RepeatEnd jumps
/// back there while the loop parameter counts down.
/// </summary>
public class AnimationRepeater : MonoBehaviour {
	private Animator TargetAnimator;
	private float? RepeatStartNormTime = null;
	private int LoopParamId;

	[SerializeField]
	[UsedImplicitly]
	private string LoopParam = "LoopCount";

	// Use this for initialization
	void Start () {
		TargetAnimator = GetComponent<Animator>();
		LoopParamId = Animator.StringToHash(LoopParam);
	}

	// --------- ANIMATION EVENT CALLBACK: Animation Start (Repeat Start)
	public void RepeatStart () {
		// store the start pos (normTime) the first time we encounter the start
		if (RepeatStartNormTime == null) {
			// During a transition the state being entered is the one that fired the event, so its
			// normalized time is the one to record.
			AnimatorStateInfo animInfo = TargetAnimator.IsInTransition(0)
				? TargetAnimator.GetNextAnimatorStateInfo(0)
				: TargetAnimator.GetCurrentAnimatorStateInfo(0);
			RepeatStartNormTime = animInfo.normalizedTime;
		}
	}

	// --------- ANIMATION EVENT CALLBACK: On Animation End (Repeat End)
	public void RepeatEnd() {
		// An end event with no recorded start is ignored.
		if (!RepeatStartNormTime.HasValue) {
			return;
		}

		// if this is the end of the animation and we are supposed
		// to loop, go back to the repeat start
		int loopCount = TargetAnimator.GetInteger(LoopParamId);

		// a negative loop count ends the repeat
		if (loopCount < 0) {
			RepeatStartNormTime = null;
		}
		// otherwise jump back to the repeat start and count one loop down
		else {
			AnimatorStateInfo animInfo = TargetAnimator.GetCurrentAnimatorStateInfo(0);
			// Replays the current state from the stored normalized time. The loop count drops by
			// one per pass, so a count of 0 plays one more pass, and the repeat ends when it
			// reaches -1.
			TargetAnimator.Play(animInfo.shortNameHash, 0, RepeatStartNormTime.Value);
			TargetAnimator.SetInteger(LoopParamId, loopCount-1);
		}
	}
}
