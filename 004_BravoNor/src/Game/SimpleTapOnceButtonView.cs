/*
 * Plays a tap button's exit animation and answers hit tests against its 2D box collider. Both
 * components are fetched once in Awake, and the RequireComponent attributes ensure they exist.
 */
using BravoNor.Utilities;
using UnityEngine;
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(BoxCollider2D))]
    public class SimpleTapOnceButtonView : View, ViewObject
    {
        private Animator ButtonAnimator;
        private BoxCollider2D BoxCollider2D;

        protected override void Awake()
        {
            base.Awake();

            ButtonAnimator = GetComponent<Animator>();
            BoxCollider2D = GetComponent<BoxCollider2D>();
        }

        public void HandleTapped()
        {
            // Sets the exit trigger on every tap; nothing in this class ignores a second tap.
            ButtonAnimator.SetTrigger(AnimatorParameters.ExitTrigger.Id);
        }

        public GameObject GetGameObject()
        {
            return gameObject;
        }

        public bool Overlaps(Vector2 point)
        {
            return BoxCollider2D.OverlapPoint(point);
        }
    }
}
