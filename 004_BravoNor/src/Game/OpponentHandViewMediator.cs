/*
 * Connects the opponent hand view to the rest of the game. It registers the view in
 * NonEntityViewMapper under its ViewId. On ShowCardsInOpponentHandSignal, it reveals or hides the
 * cards and adds or removes a tap target so that revealed cards can be tapped. A tap is converted
 * from screen to world space, resolved to the card under it and dispatched as EntityTappedSignal.
 */
using Assets.Scripts.Utilities;
using strange.extensions.mediation.impl;
using System;
using TouchScript.Gestures;
using UnityEngine;

namespace BravoNor.Game
{
    public class OpponentHandViewMediator : Mediator
    {
        [Inject]
        public OpponentHandViewComponent View { private get; set; }

        [Inject]
        public NonEntityViewMapper NonEntityViewMapper { private get; set; }

        [Inject]
        public ShowCardsInOpponentHandSignal ShowCardsInOpponentHandSignal { private get; set; }

        [Inject]
        public EntityTappedSignal EntityTappedSignal { private get; set; }
        
        public override void OnRegister()
        {
            base.OnRegister();
            // Has no effect if the mapper already holds a view for this ViewId, since the mapper
            // keeps the first one.
            NonEntityViewMapper.AddViewObject(View.ViewId, View);
            ShowCardsInOpponentHandSignal.AddListener(HandleShowCards);
        }


        public override void OnRemove()
        {
            base.OnRemove();
            // Only the signal listener is removed; the view stays registered in the mapper.
            ShowCardsInOpponentHandSignal.RemoveListener(HandleShowCards);
        }

        private void HandleShowCards(bool show)
        {
            View.CheatShowCardsInHand(show);
            if (show)
            {
                EnableTap();
            }
            else
            {
                DisableTap();
            }
        }

        private void EnableTap()
        {
            BoxCollider boxCollider = View.GetGameObject().AddComponent<BoxCollider>();
            // The 30 by 5 by 1 collider gives the tap gesture a hit area across the hand.
            boxCollider.size = new Vector3(30, 5, 1);
            TapGesture gesture = View.GetGameObject().AddComponent<TapGesture>();
            gesture.Tapped += TapGestureOnTapped;
        }

        private void DisableTap()
        {
            TapGesture gesture = View.GetGameObject().GetComponent<TapGesture>();
            BoxCollider boxCollider = View.GetGameObject().GetComponent<BoxCollider>();
            // Object.Destroy takes effect at the end of the frame, so both components still exist
            // for the rest of this frame.
            UnityEngine.Object.Destroy(gesture);
            UnityEngine.Object.Destroy(boxCollider);
        }

        private void TapGestureOnTapped(object sender, EventArgs args)
        {
            TapGesture gesture = View.GetGameObject().GetComponent<TapGesture>();

            Vector3 worldPoint = VectorUtils.ScreenToWorldPoint(gesture.ScreenPosition);
            CardView card = View.GetCardTappedAt(worldPoint);
            // Taps that miss every card, or that hit a card whose entity id is -1, dispatch
            // nothing.
            if(card != null && card.GetCardEntityId() != -1)
            {
                EntityTappedSignal.Dispatch(new EntityGestureData { TappedEntityId = card.GetCardEntityId()});
            }
        }
    }
}
