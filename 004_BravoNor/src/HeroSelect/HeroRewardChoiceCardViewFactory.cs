/*
 * Loads card views for a list of card ids at the same time. Each load is tracked in a
 * HeroRewardChoiceScreenCardViewFactoryRequest, keyed by the card's position in the list. When
 * every load has finished, the callback receives a position-to-view dictionary. Each loaded view
 * is parented under the attach point given to the most recent call.
 */
using System;
using System.Collections.Generic;
using BravoNor.Game;
using UnityEngine;

namespace BravoNor.HeroSelect
{
    public class HeroRewardChoiceCardViewFactory
    {
        [Inject]
        public CardViewFactory CardViewFactory { private get; set; }

        private HeroRewardChoiceScreenCardViewFactoryRequest ActiveRequest;

        private GameObject InitialAttachPoint;

        private readonly CardViewConfiguration CardViewConfig = new CardViewConfiguration
        {
            Frame = true,
            InHandSprite = true
        };

        public void CreateCardViews(List<int> cards, Action<Dictionary<int, CardView>> onFinished, GameObject initialAttachPoint)
        {
            // Starting a new batch cancels any batch still loading, so only one batch is active at
            // a time.
            CancelActiveRequest();

            InitialAttachPoint = initialAttachPoint;

            // An empty list completes at once with an empty dictionary and leaves no active
            // request.
            if (cards.Count == 0)
            {
                onFinished(new Dictionary<int, CardView>());
                return;
            }

            // Requests are keyed by index rather than card id, so duplicate ids such as [5, 5]
            // still give two separate views.
            ActiveRequest = new HeroRewardChoiceScreenCardViewFactoryRequest(cards.Count, onFinished);

            for (int i = 0; i < cards.Count; i++)
            {
                var cardRequest = new HeroRewardChoiceScreenCardViewConfig
                {
                    CardId = cards[i],
                    CardIndex = i
                };

                StartRequest(cardRequest);
            }
        }

        private void StartRequest(HeroRewardChoiceScreenCardViewConfig cardRequest)
        {
            StartCardLoadRequest(cardRequest);
        }

        public void CancelActiveRequest()
        {
            if (ActiveRequest != null)
            {
                ActiveRequest.Cancel();
                ActiveRequest = null;
            }
        }

        private void StartCardLoadRequest(HeroRewardChoiceScreenCardViewConfig cardRequest)
        {
            // Every view uses the shared config, which has a frame and the in-hand sprite.
            var activeRequest = CardViewFactory.CreateCardAsync(cardRequest.CardId, CardViewConfig, cardView =>
            {
                HandleCardLoadRequestComplete(cardRequest, cardView);
            });

            ActiveRequest.AddActiveRequest(cardRequest.CardIndex, activeRequest);
        }

        private void HandleCardLoadRequestComplete(HeroRewardChoiceScreenCardViewConfig cardRequest, CardView cardView)
        {
            // Passing false keeps the view's local transform values under the new parent.
            cardView.GetGameObject().transform.SetParent(InitialAttachPoint.transform, false);

            ActiveRequest.OnCardViewAvailable(cardRequest.CardIndex, cardView);
        }
    }
}
