/*
 * Unity view for a lane highlight: a 2D collider answers point hit tests and an Animator plays the
 * showing and hovered states. Show takes effect at once, while Hide only sets a flag that the next
 * Update applies, clearing the hover state as well.
 */
namespace BravoNor.Game
{
    using strange.extensions.mediation.impl;
    using UnityEngine;
    public class LaneHighlight : View
    {
        private Collider2D Collider;

        private Animator Animator;

        private bool Showing;

        private bool ShouldHide;

        protected override void Awake()
        {
            base.Awake();
            Collider = GetComponent<Collider2D>();
            Animator = GetComponent<Animator>();
            // Advances the Animator by one second when the object wakes, moving it past any
            // initial transition before the first frame.
            Animator.Update(1f);
        }

        public bool Overlaps(Vector2 point)
        {
            return Collider.OverlapPoint(point);
        }

        public void Show()
        {
            SetAnimatorIsShowingBoolTo(true);
            Showing = true;
            // Clearing ShouldHide lets a Show in the same frame cancel an earlier Hide.
            ShouldHide = false;
        }

        public void Hide()
        {
            // Deferred: IsShowing keeps returning true until the next Update runs.
            ShouldHide = true;
        }

        public void SetIsHoveredOverTo(bool isHoveredOver)
        {
            Animator.SetBool(AnimatorParameters.IsHoveredBool.Id, isHoveredOver);
        }

        public void Update()
        {
            if (ShouldHide)
            {
                SetAnimatorIsShowingBoolTo(false);
                SetIsHoveredOverTo(false);
                ShouldHide = false;
                Showing = false;
            }
        }

        private void SetAnimatorIsShowingBoolTo(bool value)
        {
            Animator.SetBool(AnimatorParameters.IsShowingBool.Id, value);
        }

        public bool IsShowing()
        {
            return Showing;
        }
    }
}
