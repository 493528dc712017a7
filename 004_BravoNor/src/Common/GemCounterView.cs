/*
 * Displays a gem count and an optional buy-more button. AnimateGemIncreaseSignal carries an int
 * gem delta that the mediator counts up to.
 */
using BravoNor.Inventory;
using BravoNor.Store;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;

namespace BravoNor.Common
{
    public class AnimateGemIncreaseSignal : Signal<int> { }

    public class GemCounterView : View
    {
        public TextMeshProUGUI CountLabel;
        public StoreButtonView BuyMoreButton;

        public GemCounterView()
        {
        }

        /// <summary>
        /// The button is optional, and both button methods do nothing when it isn't assigned.
        /// </summary>
        public void SetBuyMoreButtonEnabled(bool isEnabled)
        {
            if(BuyMoreButton != null)
            {
                BuyMoreButton.gameObject.SetActive(isEnabled);
            }
        }

        public void SetGemCount(int count)
        {
            CountLabel.text = count.ToString();
        }

        public void SetInteractionDisabled(bool disable)
        {
            if(BuyMoreButton != null)
            {
                BuyMoreButton.SetInteractionDisabled(disable);
            }
        }
    }
}
