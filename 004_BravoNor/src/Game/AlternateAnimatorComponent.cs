/*
 * Swaps a card avatar's Animator to an alternate override controller when the animation event with
 * the configured EventId arrives. Other event ids are ignored, and ResetState puts the original
 * controller back.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class AlternateAnimatorComponent : MonoBehaviour, CardAvatarAnimationEventListener
    {
        public int EventId;
        public AnimatorOverrideController AlternateController;
        public AnimatorOverrideController OriginalController;

        public void HandleEvent(int eventId)
        {
            if (eventId == EventId)
            {
                GetComponent<Animator>().runtimeAnimatorController = AlternateController;
            }
        }

        public void ResetState()
        {
            GetComponent<Animator>().runtimeAnimatorController = OriginalController;
        }
    }
}
