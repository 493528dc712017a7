/*
 * Removes a card view from the entity view mapping, keyed by the card's entity id, using either
 * the regular removal or the to-replace removal. It then unloads the card's assets through
 * CardAssetUnloader and destroys its GameObject.
 */
using System;
using strange.extensions.injector.api;
using UnityEngine;

namespace BravoNor.Game
{
    public class CardViewDeleter
    {
        [Inject]
        public EntityViewMapper EntityViewMapper { private get; set; }

        [Inject]
        public CardAssetUnloader CardUnloader{ private get; set; }
        
        public virtual void DeleteCard(CardView card)
        {
            EntityViewMapper.RemoveViewObject(card.GetCardEntityId());
            UnloadAndDestroy(card);
        }

        public virtual void DeleteReplacedCard(CardView card)
        {
            EntityViewMapper.RemoveToReplaceViewObject(card.GetCardEntityId());
            UnloadAndDestroy(card);
        }

        private void UnloadAndDestroy(CardView card)
        {
            CardUnloader.UnloadAssets(card);
            UnityEngine.Object.Destroy(card.GetGameObject());
        }
    }
}
