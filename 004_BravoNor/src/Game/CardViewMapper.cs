/*
 * Builds a card view for an engine entity and ties the finished view to that entity. Creation is
 * asynchronous: the entity's card type Guid picks what the factory builds, and the factory's
 * callback is wrapped. The wrapper first decorates the view's frame icons and registers the view
 * with the entity view mapper, then hands it to the caller.
 */
using System;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Game
{
    public class CardViewMapper
    {
        [Inject]
        public EntityViewMapper ViewMapper { private get; set; }

        [Inject]
        public CardViewFactory CardViewFactory { private get; set; }

        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public CardViewIconUtils IconUtils { private get; set; }

        /// <summary>
        /// The entity and its Guid are read at call time, so the entity must exist in the model
        /// now. The caller's callback runs only after MapCardView, so onCardViewCreated always
        /// receives a view that is already registered.
        /// </summary>
        public virtual void CreateCardAsync(int entityId, Action<CardView> onCardViewCreated,
            UnityEngine.GameObject parentGameObjectDuringCreation, bool replaceViewObject = false)
        {
            var cardEntity = Model.GetEntityById(entityId);
            var cardTypeGuid = cardEntity.GetComponent<Engine.Components.Card>().Guid;

            Action<CardView> createViewComplete = delegate(CardView cardView)
            {
                MapCardView(cardView, cardEntity, replaceViewObject);
                onCardViewCreated(cardView);
            };

            CardViewFactory.CreateCardAsync(cardTypeGuid, parentGameObjectDuringCreation, createViewComplete);
        }

        /// <summary>
        /// The replaceViewObject flag picks the registration call: AddReplacementViewObject when
        /// set, AddViewObject otherwise. Both calls are keyed by the entity id.
        /// </summary>
        private void MapCardView(CardView cardView, Entity cardEntity, bool replaceViewObject = false)
        {
            cardView.SetCardEntityId(cardEntity.Id);
            InitializeFrameIcons(cardView, cardEntity);

            if (replaceViewObject)
            {
                ViewMapper.AddReplacementViewObject(cardEntity.Id, cardView);
            }
            else
            {
                ViewMapper.AddViewObject(cardEntity.Id, cardView);
            }
        }

        /// <summary>
        /// Each base attack and health sprite type from the icon utils is added to the frame in
        /// list order. The triggered icon's active flag is set before RefreshTriggeredIcon is
        /// called.
        /// </summary>
        private void InitializeFrameIcons(CardView cardView, Entity cardEntity)
        {
            var cardBaseAttackSpriteTypes = IconUtils.GetCardBaseAttackSpriteType(cardEntity);
            var cardBaseHealthSpriteTypes = IconUtils.GetCardBaseHealthSpriteType(cardEntity);
            var cardFrameView = cardView.GetFrame();

            foreach (var attackSpriteType in cardBaseAttackSpriteTypes)
            {
                cardFrameView.AddAttackSprite(attackSpriteType);
            }

            foreach (var healthSpriteType in cardBaseHealthSpriteTypes)
            {
                cardFrameView.AddHealthSprite(healthSpriteType);
            }

            var showTriggeredIcon = IconUtils.GetEnableTriggeredIcon(cardEntity);
            cardFrameView.SetTriggeredIconActive(showTriggeredIcon);
            cardFrameView.RefreshTriggeredIcon();
        }
    }
}
