/*
 * Strange signals for the store flow: opening the store or a tab by StoreTab, requesting content,
 * offers loaded or unavailable, buy clicks by SKU string, toggling scrollability, and
 * tutorial-seen notices.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Store
{
    public class ShowStoreSignal : Signal<StoreTab>
    {
    }

    public class ShowStoreTabSignal : Signal<StoreTab>
    {
    }

    public class RequestStoreContentSignal : Signal
    {
    }

    public class OnOffersLoadedSignal : Signal<StoreOffers>
    {
    }

    public class OnOffersNotAvailableSignal : Signal
    {
    }

    public class BuyButtonClickedForSkuSignal : Signal<string>
    {
    }

    public class ChangeStoreScrollabilitySignal : Signal<bool>
    {
    }

    public class LandingScreenStoreTutorialSeenSignal : Signal
    {
    }

    public class StoreTutorialSeenSignal : Signal
    {
    }
}
