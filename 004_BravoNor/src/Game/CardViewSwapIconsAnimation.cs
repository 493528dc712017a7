/*
 * Adds or removes one ability icon on a card's frame and plays a short effect where the icon
 * changes. The card view is found through the entity view mapper by CardId. GrantableAbilityType
 * selects the sprite type and IsRemove selects the direction. All of the work runs inside
 * OnStarted, which completes at once, so the spawned effects keep playing after the animation
 * reports completion.
 */
using BravoNor.Engine.Components;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
    public class CardViewSwapIconsAnimation : EffectAnimation
    {
        [Inject]
        public EntityViewMapper ViewMap { private get; set; }

        [Inject]
        public ResourceInstantiator ResourceInstantiator { private get; set; }

        [Inject]
        public CardViewIconUtils IconUtils { private get; set; }

        public int CardId;
        public GrantableAbilityType GrantableAbilityType;
        public bool IsRemove;

        private bool IsComplete;
        private CardView CardView;

        public override bool IsCompleted()
        {
            return IsComplete;
        }

        public override bool CanYield()
        {
            return true;
        }

        protected override void OnStarted()
        {
            CardView = ViewMap.GetViewObject<CardView>(CardId);
            // If the frame is not a CardFrameViewComponent, the cast yields null and no icon
            // changes. The animation still completes below.
            var cardFrameViewComponent = CardView.GetFrame() as CardFrameViewComponent;
            if (cardFrameViewComponent != null)
            {
                var typeSprite = CardViewIconUtils.GetSpriteTypeFromGrantableAbilityType(GrantableAbilityType);
                // The attack and health checks are separate ifs, not else-if. A sprite type that
                // counts as both changes both icons and spawns two effects.
                if (IsRemove)
                {
                    if (CardViewIconUtils.IsAttackTypeSprite(typeSprite))
                    {
                        cardFrameViewComponent.RemoveAttackSprite(typeSprite);
                        // Removal plays the shared remove prefab for that icon, while adding plays
                        // the prefab for the specific sprite type.
                        CreateEffect(IconUtils.GetAttackRemoveSprite(), cardFrameViewComponent.AttackSprite);
                    }
                    if (CardViewIconUtils.IsHealthTypeSprite(typeSprite))
                    {
                        cardFrameViewComponent.RemoveHealthSprite(typeSprite);
                        CreateEffect(IconUtils.GetHealthRemoveSprite(), cardFrameViewComponent.HealthSprite);
                    }
                }
                else
                {
                    if (CardViewIconUtils.IsAttackTypeSprite(typeSprite))
                    {
                        cardFrameViewComponent.AddAttackSprite(typeSprite);
                        CreateEffect(IconUtils.GetPrefabPathForCardBaseSpriteType(typeSprite), cardFrameViewComponent.AttackSprite);
                    }
                    if (CardViewIconUtils.IsHealthTypeSprite(typeSprite))
                    {
                        cardFrameViewComponent.AddHealthSprite(typeSprite);
                        CreateEffect(IconUtils.GetPrefabPathForCardBaseSpriteType(typeSprite), cardFrameViewComponent.HealthSprite);
                    }
                }
            }

            HandleComplete();
        }

        /// <summary>
        /// Nothing is spawned for a null or empty prefab path or a missing parent. The instance is
        /// parented under the frame's attack or health sprite object and given a
        /// DestroyAfterAnimation component so it removes itself.
        /// </summary>
        private void CreateEffect(string animPrefabPath, UnityEngine.GameObject parent)
        {
            if(string.IsNullOrEmpty(animPrefabPath))
            {
                return;
            }

            if (parent == null)
            {
                return;
            }

            var reverseBlockEffectGameObject = ResourceInstantiator.InstantiatePrefabWithoutContextAdd(
                animPrefabPath, parent);

            //Reset its position
            reverseBlockEffectGameObject.transform.localPosition = Vector3.zero;
            reverseBlockEffectGameObject.EnsureComponent<DestroyAfterAnimation>();
        }

        private void HandleComplete()
        {
            IsComplete = true;
            CompleteSignal.Dispatch(this);
        }
    }
}
