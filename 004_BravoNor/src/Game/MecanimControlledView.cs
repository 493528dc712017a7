/*
 * Gives access to a Unity Animator, trigger setting and a state change listener.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public interface MecanimControlledView
    {
        Animator GetAnimator();

        void SetTrigger(AnimationParameter trigger);

        BravoNor.Common.StateMachineBehaviourListener GetStateChangeListener();
    }
}
