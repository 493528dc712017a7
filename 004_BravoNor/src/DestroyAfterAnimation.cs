/*
 * Destroys its GameObject when the animation on layer 0 ends. Update polls until the current state
 * reports a nonzero length, then schedules one delayed destroy for the remaining time and stops
 * polling.
 */
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor
{
    public class DestroyAfterAnimation : MonoBehaviour
    {
        public ObjectLifecycleManager Destroyer = UnityObjectLifecycleManager.GetInstance();

        private bool DestroyTimerStarted;

        private void Update()
        {
            if (DestroyTimerStarted)
            {
                return;
            }

            Animator anim = GetComponent<Animator>();
            float length = anim.GetCurrentAnimatorStateInfo(0).length;
            // A zero length means no usable state yet, so polling continues on the next frame.
            if (!Mathf.Approximately(length, 0))
            {
                // Remaining time is length minus the elapsed fraction times length. A length of 2
                // at normalizedTime 0.25 gives 2 − 0.5 = 1.5 seconds.
                float delayTime = length - (anim.GetCurrentAnimatorStateInfo(0).normalizedTime * length);
                TweenFactory.GetInstance().DelayedCall(delayTime, DestroyThis);
                //Start a tween to destroy our gameObject
                DestroyTimerStarted = true;
            }
        }

        private void DestroyThis()
        {
            Destroyer.Destroy(gameObject);
        }
    }
}
