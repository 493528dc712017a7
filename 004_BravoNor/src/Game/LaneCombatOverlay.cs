/*
 * Unity view that drives the lane combat overlay's Animator through named triggers, one per attack
 * path, such as back spot to hero or back to back with a team-up. Sending any trigger first clears
 * the hidden trigger, so a pending hide does not fire after a new path is shown.
 */
namespace BravoNor.Game
{
    using strange.extensions.mediation.impl;
    using UnityEngine;

    public class LaneCombatOverlay : View
    {
        public static readonly AnimationParameter BackToHeroTrigger = new AnimationParameter { Name = "BackToHeroTrigger" };
        public static readonly AnimationParameter FrontToHeroTrigger = new AnimationParameter { Name = "FrontToHeroTrigger" };
        public static readonly AnimationParameter BackToBackTrigger = new AnimationParameter { Name = "BackToBackTrigger" };
        public static readonly AnimationParameter BackToFrontTrigger = new AnimationParameter { Name = "BackToFrontTrigger" };
        public static readonly AnimationParameter FrontToBackTrigger = new AnimationParameter { Name = "FrontToBackTrigger" };
        public static readonly AnimationParameter BackToBackTeamupTrigger = new AnimationParameter { Name = "BackToBackTeamupTrigger" };

        /// <summary>
        /// Set in Awake; SendTrigger and Hide use it unchecked, so they must not run before Awake.
        /// </summary>
        private Animator Animator;

        protected override void Awake()
        {
            base.Awake();

            Animator = GetComponent<Animator>();
        }

        public void SendTrigger(AnimationParameter parameter)
        {
            Animator.ResetTrigger(AnimatorParameters.HiddenTrigger.Id);
            Animator.SetTrigger(parameter.Id);
        }

        public void Hide()
        {
            // Hide goes through SendTrigger, which resets and then sets the same hidden trigger.
            SendTrigger(AnimatorParameters.HiddenTrigger);
        }
    }
}
