/*
 * Drives a progression node avatar's animator: the Animator is cached in Awake, and the two
 * setters write its complete and active bool parameters by id.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.ProgressionScreen
{
    public class ProgressionAvatarView : MonoBehaviour
    {
        private Animator Animator;

        public void Awake()
        {
            Animator = GetComponent<Animator>();
        }

        public void SetIsNodeComplete(bool isNodeComplete)
        {
            Animator.SetBool(AnimatorParameters.IsCompleteBool.Id, isNodeComplete);
        }

        public void SetIsNodeActive(bool isNodeActive)
        {
            Animator.SetBool(AnimatorParameters.IsActiveBool.Id, isNodeActive);
        }
    }
}
