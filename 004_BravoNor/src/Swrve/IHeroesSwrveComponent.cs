/*
 * Wraps the analytics SDK calls: initialization with a user, game id and key; real-money and
 * virtual purchase events; user property updates; and a resources diff fetch with separate result
 * and error callbacks. Initialized reports whether setup happened. PrepareForIdentityChange
 * signals that it is done through a callback.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Swrve
{
	/// <summary>
	/// Swrve.IHeroesSwrveComponent
	/// </summary>
    public interface IHeroesSwrveComponent
	{
		void Init(string userId, int gameId, string apiKey);

		void RealMoneyInAppPurchase(string sku, string currency, int quantity, double price);

		/// <summary>
		/// Price is an int here, while the real-money call above takes a double.
		/// </summary>
		void Purchase(string item, string currency, int quantity, int price);

		void EventGameplayNodeStarted();

		void EventUserUpdate(Dictionary<string, string> userProperties);

		void GetUserResourcesDiff(Action<Dictionary<string, Dictionary<string, string>>, Dictionary<string, Dictionary<string, string>>, string> onResult, Action<Exception> onError);

		bool Initialized { get; }

		void PrepareForIdentityChange(Action onCompletion);
	}
}
