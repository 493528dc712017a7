using System;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Swrve
{
    /// <summary>
    /// Scene component that hosts the A/B testing and events service (Swrve) for the player. The
    /// build carries no Swrve service, so events are only written to the log and asking for the
    /// player's campaign resources fails: the game then runs with its default values, as when the
    /// service cannot be reached.
    /// </summary>
    public class HeroesSwrveComponent : MonoBehaviour, IHeroesSwrveComponent
    {
        private string UserId;

        public bool Initialized { get; private set; }

        public void Init(string userId, int gameId, string apiKey)
        {
            UserId = userId;
            Initialized = true;
            Debug.Log(string.Format("[Swrve] init user {0} for game {1}", userId, gameId));
        }

        public void RealMoneyInAppPurchase(string sku, string currency, int quantity, double price)
        {
            LogEvent(string.Format("iap {0} x{1} {2} {3}", sku, quantity, price, currency));
        }

        public void Purchase(string item, string currency, int quantity, int price)
        {
            LogEvent(string.Format("purchase {0} x{1} {2} {3}", item, quantity, price, currency));
        }

        public void EventGameplayNodeStarted()
        {
            LogEvent("gameplay node started");
        }

        public void EventUserUpdate(Dictionary<string, string> userProperties)
        {
            LogEvent("user update (" + userProperties.Count + " properties)");
        }

        public void GetUserResourcesDiff(Action<Dictionary<string, Dictionary<string, string>>, Dictionary<string, Dictionary<string, string>>, string> onResult, Action<Exception> onError)
        {
            onError(new InvalidOperationException("no A/B testing service in this build"));
        }

        public void PrepareForIdentityChange(Action onCompletion)
        {
            // Nothing is queued for the old user, so the identity can change at once.
            Initialized = false;
            UserId = null;
            onCompletion();
        }

        private void LogEvent(string description)
        {
            if (!Initialized)
            {
                Debug.LogWarning("[Swrve] event before init: " + description);
                return;
            }
            Debug.Log(string.Format("[Swrve] {0}: {1}", UserId, description));
        }
    }
}
