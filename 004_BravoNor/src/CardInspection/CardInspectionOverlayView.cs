/*
 * Holds the inspection overlay's inspector-wired parts, the snap scroller and the buy and sell
 * crafting controls, plus the current CardInspectionOverlayConfig. Configure stores a config and
 * dispatches ConfigurationChangedSignal so the mediator rebuilds its panels; a config set before
 * the mediator registers is still read from Config when it does.
 */
using BravoNor.UI;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;

namespace BravoNor.CardInspection
{
    public class CardInspectionOverlayView : strange.extensions.mediation.impl.View
    {
        // Exposed via Inspector
        public SnapScrollerView SnapScroller;
        // Crafting
        public HeroesButton BuyButton;
        public TextMeshProUGUI BuyButtonActionLabel;
        public TextMeshProUGUI BuyButtonPriceLabel;
        public HeroesButton SellButton;
        public TextMeshProUGUI SellButtonActionLabel;
        public TextMeshProUGUI SellButtonPriceLabel;
        public TextMeshProUGUI SparkBalance;
        public Animator CraftingContainerAnimator;

        public Signal<CardInspectionOverlayConfig> ConfigurationChangedSignal = new Signal<CardInspectionOverlayConfig>();

        // Configuration
        public CardInspectionOverlayConfig Config;
        
        public CardInspectionOverlayView()
        {
        }

        public void Configure (CardInspectionOverlayConfig configuration)
        {
            // Stored before dispatch, so listeners and later readers of Config see the same
            // instance.
            Config = configuration;
            ConfigurationChangedSignal.Dispatch(Config);
        }
    }
}
