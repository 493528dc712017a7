using System;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Swrve
{
    /// <summary>
    /// The Swrve SDK on the application root: A/B campaign resources and the analytics events the
    /// game reports to it.
    /// </summary>
    public class HeroesSwrveComponent : MonoBehaviour, IHeroesSwrveComponent
    {
        private const string GAMEPLAY_NODE_STARTED_EVENT = "gameplay.node_started";

        private SwrveSDK Sdk;

        public bool Initialized
        {
            // Stays false until Init has created the SDK and the SDK reports itself initialised.
            get { return Sdk != null && Sdk.Initialised; }
        }

        public void Init(string userId, int gameId, string apiKey)
        {
            Sdk = new SwrveSDK();
            Sdk.Init(gameId, apiKey, new SwrveConfig { UserId = userId });
        }

        public void RealMoneyInAppPurchase(string sku, string currency, int quantity, double price)
        {
            // The SDK takes these in a different order: quantity, sku, price, currency.
            Sdk.Iap(quantity, sku, price, currency);
        }

        public void Purchase(string item, string currency, int quantity, int price)
        {
            // The SDK takes price before quantity, the reverse of this method's parameters.
            Sdk.Purchase(item, currency, price, quantity);
        }

        public void EventGameplayNodeStarted()
        {
            Sdk.NamedEvent(GAMEPLAY_NODE_STARTED_EVENT);
        }

        public void EventUserUpdate(Dictionary<string, string> userProperties)
        {
            Sdk.UserUpdate(userProperties);
        }

        public void GetUserResourcesDiff(Action<Dictionary<string, Dictionary<string, string>>, Dictionary<string, Dictionary<string, string>>, string> onResult, Action<Exception> onError)
        {
            // When Init has not run, this reports through onError instead of throwing.
            if (Sdk == null)
            {
                onError(new InvalidOperationException("Swrve was not initialized"));
                return;
            }
            Sdk.GetUserResourcesDiff(onResult, onError);
        }

        /// <summary>
        /// Ends the SDK's session of the old user; Init starts one for the new user.
        /// </summary>
        public void PrepareForIdentityChange(Action onCompletion)
        {
            if (Sdk != null)
            {
                Sdk.Shutdown();
                // Cleared so that Initialized reads false until the next Init.
                Sdk = null;
            }
            // Called whether or not an SDK was running.
            onCompletion();
        }
    }
}
