/*
 * Drives a hero avatar's animations: idle states, one-shot reactions, power and armor actions, and
 * block, win and lose handling. Triggers can also be fired by integer id. Handlers registered for
 * an id receive animator event arguments when that animation exits.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public interface HeroAvatarView : ViewObject
    {
        void SetIdle(IdleType idleType);
        void ResetIdleToRegularOrTension();
        void TakeDamage();
        void TakeMassiveDamage();
        void HeadNod();
        void Celebrate();
        void Whoa();
        void PlaySelectScreenAnimation();

        void PrimaryPowerActivate();
        void SecondaryPowerActivate();
        void ArmorUp();
        void ArmorDown();
        void HandleBlock();
        void HandleLose();
        void HandleWin();

        string GetBlockPrefabPath();
        string PrefabPath { get; set; }

        void SetAnimationTrigger(int animTriggerId);

        void RegisterForAnimationExitAction(
            int id
            , System.EventHandler<BravoNor.Common.StateMachineBehaviourListener.AnimatorEventArgs> handleTimelineEnded
        );

        /// <summary>
        /// Takes the same id and handler pair as the register call, so callers must keep the
        /// handler reference to remove it.
        /// </summary>
        void UnRegisterForAnimationExitAction(
            int id
            , System.EventHandler<BravoNor.Common.StateMachineBehaviourListener.AnimatorEventArgs> handleTimelineEnded
        );

        Vector3 GetHeroProjectilePosition();
    }
}
