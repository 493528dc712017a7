/*
 * Store entry button that forwards taps through OnButtonTappedSignal unless interaction is
 * disabled. It shows two optional banners: a count of unfulfilled purchases and a countdown to an
 * expiring offer. Its mediator drives both banners. The countdown is delegated to a
 * FormattedCountDownTextUpdaterView added at runtime to the banner text object, and its completion
 * hides the banner.
 */
using System;
using BravoNor.Common;
using BravoNor.NetworkRequest;
using BravoNor.Purchasing;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;

namespace BravoNor.Store
{
    public class StoreButtonView : View
    {
        /// <summary>
        /// Tab sent with ShowStoreSignal on tap; as a public field it can be set per instance in
        /// the inspector.
        /// </summary>
        public StoreTab LandingPage = StoreTab.Default;

        public GameObject UnfulfilledPurchasesBanner;
        public TextMeshProUGUI UnfulfilledPurchasesCount;
        public GameObject ExpiringOfferBanner;
        public TextMeshProUGUI ExpiringOfferBannerText;

        public readonly Signal OnButtonTappedSignal = new Signal();

        private bool InteractionDisabled;

        private FormattedCountDownTextUpdaterView FormattedCountDownTextUpdaterView;

        public void OnButtonTapped()
        {
            // A tap is dropped while disabled; nothing queues it for later.
            if (InteractionDisabled)
            {
                return;
            }

            OnButtonTappedSignal.Dispatch();
        }

        public void SetUnfulfilledPurchaseBanner(int count)
        {
            // Zero and negative counts both hide the banner; the count text keeps its last value.
            if (count <= 0)
            {
                UnfulfilledPurchasesBanner.SetActive(false);
            }
            else
            {
                UnfulfilledPurchasesBanner.SetActive(true);
                UnfulfilledPurchasesCount.text = count.ToString();
            }
        }

        public void SetExpiringOfferBanner(DateTime expiration)
        {
            if (null == ExpiringOfferBannerText || null == ExpiringOfferBannerText.gameObject)
            {
                return;
            }
            // The updater is created on the first call and reused; later calls only move its end
            // time.
            if (FormattedCountDownTextUpdaterView == null)
            {
                FormattedCountDownTextUpdaterView = ExpiringOfferBannerText.gameObject.AddComponent<FormattedCountDownTextUpdaterView>();
                FormattedCountDownTextUpdaterView.FormatPatternKey = "STORE_OFFER_EXPIRATION";
                FormattedCountDownTextUpdaterView.SettableText = new TextMeshProUguiSettableText(ExpiringOfferBannerText);
            }
            else
            {
                // Removing the listener here and adding it back below leaves a single
                // registration, however often this is called.
                FormattedCountDownTextUpdaterView.CountDownCompleteSignal.RemoveListener(DisableExpiringOfferBanner);
                FormattedCountDownTextUpdaterView.EndOfCountDownChangedSignal.Dispatch();
            }
            FormattedCountDownTextUpdaterView.EndOfCountDown = expiration;
            FormattedCountDownTextUpdaterView.CountDownCompleteSignal.AddListener(DisableExpiringOfferBanner);
            ExpiringOfferBanner.SetActive(true);
        }

        public void SetInteractionDisabled(bool disable)
        {
            InteractionDisabled = disable;
        }

        public void DisableExpiringOfferBanner()
        {
            // Skips the call when the banner is unassigned or destroyed, since a destroyed Unity
            // object compares equal to null.
            if (ExpiringOfferBanner != null)
            {
                ExpiringOfferBanner.SetActive(false);
            }
        }
    }
}
