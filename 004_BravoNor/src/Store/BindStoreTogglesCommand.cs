/*
 * Subscribes one handler to two feature toggles, so a change to either value dispatches the store
 * cache invalidation signal. If Get returns null for a toggle, that toggle is skipped.
 */
using System;
using BravoNor.Utilities;

namespace BravoNor.Store
{	
	public class BindStoreTogglesCommand : BravoNor.Application.HeroesCommand
	{
		[Inject]
		public FeatureTogglesInterface Toggles { private get; set; }

		[Inject]
		public ForceStoreCacheInvalidationSignal InvalidateStoreOffers { private get; set; }

		public override void Execute ()
		{
			// The toggle argument is ignored; a change to either subscribed toggle triggers the
			// same invalidation.
			Action<FeatureToggle> invalidateStore = (FeatureToggle) => {
				InvalidateStoreOffers.Dispatch();
			};

			FeatureToggle injectTutorialDraperToggle = Toggles.Get("InjectDraperTutorialOffer");
			if (injectTutorialDraperToggle != null) {
				injectTutorialDraperToggle.OnValueChanged += invalidateStore;
			}

			FeatureToggle draperOfferToggle = Toggles.Get("DraperOfferFromUnityAsset");
			if (draperOfferToggle != null) {
				draperOfferToggle.OnValueChanged += invalidateStore;
			}
		}
	}
}
