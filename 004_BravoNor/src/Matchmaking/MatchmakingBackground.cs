/*
 * Plays the matchmaking backdrop's enter and exit animations by setting Animator triggers. Awake
 * fetches and syncs the Animator, so it must run before Show or Hide.
 */
using UnityEngine;

namespace BravoNor.Matchmaking
{
    public class MatchmakingBackground : MonoBehaviour
    {
        private Animator Animator;

        public void Awake()
        {
            Animator = GetComponent<Animator>();
            BravoNor.Common.AnimatorSyncer.SyncAnimator(Animator);
        }

        public void Show()
        {
            Animator.SetTrigger(AnimatorParameters.EnterTrigger.Id);
        }
        
        public void Hide()
        {
            Animator.SetTrigger(AnimatorParameters.ExitTrigger.Id);
        }
    }
}
