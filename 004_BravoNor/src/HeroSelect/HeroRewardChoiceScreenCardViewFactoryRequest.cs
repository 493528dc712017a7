/*
 * Tracks one batch of card view loads. It stores each finished view by index and counts down the
 * loads still outstanding. It invokes the callback exactly when that count reaches zero.
 */
using System;
using System.Collections.Generic;
using BravoNor.Game;

namespace BravoNor.HeroSelect
{
    public class HeroRewardChoiceScreenCardViewFactoryRequest
    {
        private readonly Dictionary<int, CardView> CardViews;
        private readonly Action<Dictionary<int, CardView>> OnFinished;
        private readonly Dictionary<int, ResourceLoadRequest> ActiveRequests;
        private int OutstandingLoadRequests;

        public HeroRewardChoiceScreenCardViewFactoryRequest(int count, Action<Dictionary<int, CardView>> onFinished)
        {
            OnFinished = onFinished;
            CardViews = new Dictionary<int, CardView>(count);
            ActiveRequests = new Dictionary<int, ResourceLoadRequest>();
            // The countdown starts at the batch size.
            OutstandingLoadRequests = count;
        }

        public void AddActiveRequest(int requestIndex, ResourceLoadRequest request)
        {
            ActiveRequests.Add(requestIndex, request);
        }

        /// <summary>
        /// Cancels every load still pending, then empties the collected views and the pending
        /// loads.
        /// </summary>
        public void Cancel()
        {
            foreach (var request in ActiveRequests.Values)
            {
                request.Cancel();
            }

            Clear();
        }

        public void OnCardViewAvailable(int requestIndex, CardView cardView)
        {
            // The indexer overwrites any view already stored for this index, so it cannot throw on
            // a repeat.
            CardViews[requestIndex] = cardView;

            if (ActiveRequests.ContainsKey(requestIndex))
            {
                ActiveRequests.Remove(requestIndex);
            }

            OnRequestComplete();
        }

        public void OnRequestComplete()
        {
            // For a batch of 3 the count goes 3, 2, 1, 0, and the callback fires on the third
            // completion with all three views.
            OutstandingLoadRequests--;

            if (OutstandingLoadRequests == 0)
            {
                OnFinished(CardViews);
            }
        }

        private void Clear()
        {
            CardViews.Clear();
            ActiveRequests.Clear();
        }
    }
}
