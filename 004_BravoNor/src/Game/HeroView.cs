/*
 * Presents a player's hero. It holds a HeroAvatarView and a target icon, takes a damage signal,
 * and handles block prefab setup and lookup. Many of its reaction methods mirror those on
 * HeroAvatarView. The damage methods here differ: they take the damage amount and the remaining
 * health, while the avatar's versions take no arguments.
 */
using BravoNor.Engine;
using UnityEngine;

namespace BravoNor.Game
{
    public interface HeroView : BravoNor.Common.PreloadableResource, TargetableViewObject, ViewObject
    {
        void PreInstantiateBlockPrefab(ResourceInstantiator instantiator, GameObject parentView);
        GameObject GetBlockObject();
        HeroBlockAnimator GetBlockAnimator();
        void SetIdle(IdleType idleType);
        void StopThinking();
        void TakeDamage(int damageAmount, int remainingHealth);
        void TakeMassiveDamage(int damageAmount, int remainingHealth);
        void HeadNod();
        void Celebrate();
        void Whoa();
        void PrimaryPowerActivate();
        void SecondaryPowerActivate();
        void HandleBlock();
        void HandleLose();
        void HandleWin();
        void SetData(Entity playerEntity);
        string GetBlockPrefabPath();
        HeroAvatarView GetAvatar();
        void SetAvatar(HeroAvatarView heroAvatar);
        void SetDamageEventDispatcher(HeroDamageSignal eventSignal);
        void SetTargetIcon(TargetIconView targetIcon);
    }
}
