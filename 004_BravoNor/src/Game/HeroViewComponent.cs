/*
 * Hero view that forwards game events to an attached avatar and target icon and reports damage.
 * SetAvatar and SetTargetIcon store those objects and reparent them under this object and the icon
 * attachment point. Preload loads the block prefab from the avatar's path and
 * PreInstantiateBlockPrefab instantiates it, so the order must be SetAvatar, then Preload, then
 * PreInstantiateBlockPrefab. Damage calls play the avatar animation, then dispatch the shared
 * damage databag with the id from SetData through the signal given to SetDamageEventDispatcher.
 * Hovering tests the 2D collider and updates the target icon.
 */
using UnityEngine;
using BravoNor.Common;

namespace BravoNor.Game
{
    public class HeroViewComponent : strange.extensions.mediation.impl.View, PreloadableResource, HeroView
    {
        public BoxCollider2D Collider;
        public GameObject TargetIconAttachment;

        /// <summary>
        /// Its Create reuses one static databag, so each damage dispatch overwrites the previous
        /// payload.
        /// </summary>
        private readonly HeroDamageDatabagFactory HeroDamageFactory = new HeroDamageDatabagFactory();
        private HeroAvatarView Avatar;
        private TargetIconView TargetIcon;
        /// <summary>
        /// Set by SetData; until then it is 0, and damage events carry that id.
        /// </summary>
        private int PlayerId;
        private HeroDamageSignal DamageSignal;
        private GameObject BlockPrefabResource;
        private GameObject BlockObject;

        protected override void OnDestroy()
        {
            base.OnDestroy();

            BlockPrefabResource = null;
        }

        public void Preload(ResourceInstantiator instantiator)
        {
            // Needs the avatar to be set already, because the path comes from it.
            BlockPrefabResource = instantiator.LoadResource<GameObject>(GetBlockPrefabPath());
        }

        public void PreInstantiateBlockPrefab(ResourceInstantiator instantiator, GameObject parentView)
        {
            // Uses the loaded resource, so Preload must have run first; the result is what
            // GetBlockObject and GetBlockAnimator return.
            BlockObject = instantiator.InstantiatePrefabWithoutContextAdd(BlockPrefabResource, parentView);
        }

        public GameObject GetBlockObject()
        {
            return BlockObject;
        }

        public HeroBlockAnimator GetBlockAnimator()
        {
            // Null until PreInstantiateBlockPrefab has run.
            if (BlockObject == null)
                return null;

            // GetComponent yields null if the block object has no HeroBlockAnimator.
            return BlockObject.GetComponent<HeroBlockAnimator>();
        }

        public string GetBlockPrefabPath()
        {
            return Avatar.GetBlockPrefabPath();
        }

        public HeroAvatarView GetAvatar()
        {
            return Avatar;
        }

        public void SetAvatar(HeroAvatarView heroAvatar)
        {
            Avatar = heroAvatar;
            ReparentGameObject(Avatar.GetGameObject(), gameObject);
        }

        public void SetDamageEventDispatcher(HeroDamageSignal eventSignal)
        {
            DamageSignal = eventSignal;
        }

        public void SetTargetIcon(TargetIconView targetIcon)
        {
            TargetIcon = targetIcon;
            ReparentGameObject(targetIcon.GetGameObject(), TargetIconAttachment);
        }

        private void ReparentGameObject(GameObject child, GameObject parent)
        {
            // Zeroing local position and rotation places the child exactly on the parent's pivot;
            // scale is left unchanged.
            child.transform.parent = parent.transform;
            child.transform.localPosition = Vector3.zero;
            child.transform.localRotation = Quaternion.identity;
        }

        private void DispatchDamageEvent(int damageAmount, int remainingHealth)
        {
            // The payload is the shared databag, so a listener that keeps a reference to it will
            // see later damage values.
            DamageSignal.Dispatch ( 
                HeroDamageFactory.Create 
                (
                    PlayerId,
                    damageAmount,
                    remainingHealth
                )
            );
        }

        #region CardViewObject implementation

        public GameObject GetGameObject()
        {
            return gameObject;
        }

        public bool Overlaps(Vector2 point)
        {
            return Collider.OverlapPoint(point);
        }

        public void SetIdle(IdleType idleType)
        {
            Avatar.SetIdle(idleType);
        }

        /// <summary>
        /// Restores the idle type last set other than IdleThinking.
        /// </summary>
        public void StopThinking()
        {
            Avatar.ResetIdleToRegularOrTension();
        }

        /// <summary>
        /// Plays the animation first, then dispatches the damage signal with the amount and the
        /// remaining health.
        /// </summary>
        public void TakeDamage(int damageAmount, int remainingHealth)
        {
            Avatar.TakeDamage();
            DispatchDamageEvent(damageAmount, remainingHealth);
        }

        public void TakeMassiveDamage(int damageAmount, int remainingHealth)
        {
            Avatar.TakeMassiveDamage();
            DispatchDamageEvent(damageAmount, remainingHealth);
        }

        public void HeadNod()
        {
            Avatar.HeadNod();
        }

        public void Celebrate()
        {
            Avatar.Celebrate();
        }

        public void Whoa()
        {
            Avatar.Whoa();
        }

        public void PrimaryPowerActivate()
        {
            Avatar.PrimaryPowerActivate();
        }

        public void SecondaryPowerActivate()
        {
            Avatar.SecondaryPowerActivate();
        }

        public void HandleBlock()
        {
            Avatar.HandleBlock();
        }

        public void HandleLose()
        {
            Avatar.HandleLose();
        }

        public void HandleWin()
        {
            Avatar.HandleWin();
        }
        #endregion

        #region TargetableViewObject implementation

        public void SetData(Engine.Entity playerEntity)
        {
            PlayerId = playerEntity.Id;
        }

        public int GetPlayerId()
        {
            return PlayerId;
        }

        /// <summary>
        /// The icon's hover flag is set to the collider result on every call, so moving off the
        /// hero clears it.
        /// </summary>
        public bool HandleCardHover(UnityEngine.Vector2 cardPosition)
        {
            bool result = Overlaps(cardPosition);

            if (result)
            {
                TargetIcon.IsHoveredOver = true;
            }
            else
            {
                TargetIcon.IsHoveredOver = false;
            }

            return result;
        }

        public void SetTargetState(TargetState state)
        {
            TargetIcon.SetState(state);
        }

        /// <summary>
        /// The position is unused; the gesture data only names this player as the target.
        /// </summary>
        public EntityGestureData CreateGestureData(Vector2 position)
        {
            return new EntityGestureData
            {
                TargetEntity = PlayerId
            };
        }

        #endregion
    }
}
