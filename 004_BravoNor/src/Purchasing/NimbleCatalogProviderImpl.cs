/*
 * Caches the store catalog and throttles refreshes. Callers queue callbacks through
 * GetNimbleCatalog. A refresh is started only if none is in flight and the last one failed or is
 * older than the configured interval. Otherwise the queued callbacks are answered at once from the
 * last result. The refresh-finished notification records the time and outcome, clears the
 * in-flight flag and answers every queued callback. Initialize must run first to set the interval
 * and subscribe.
 */
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Engine;

namespace BravoNor.Purchasing
{
    public class NimbleCatalogProviderImpl : NimbleCatalogProvider
    {
        /// <summary>
        /// Seconds, compared against real time since startup.
        /// </summary>
        private float ConfiguredTimeBetweenRefreshes;    
        /// <summary>
        /// Set when any refresh notification arrives, successful or not.
        /// </summary>
        private float LastRefreshTime;
        /// <summary>
        /// True from starting a refresh until its notification arrives; while true, further refresh
        /// requests only queue.
        /// </summary>
        private bool RefreshInFlight;
        /// <summary>
        /// Starts false, so the first catalog request always triggers a refresh.
        /// </summary>
        private bool LastRefreshResult;

        /// <summary>
        /// Callbacks waiting for the next notify pass; each is called once and then removed.
        /// </summary>
        private readonly List<System.Action<bool, NimbleBridge_MTXCatalogItem[]>> RefreshListeners = new List<System.Action<bool, NimbleBridge_MTXCatalogItem[]>>();

        [Inject]
        public NimbleNotificationListener NimbleNotificationListener { private get; set; }

        [Inject]
        public HeroesNimbleMtxFactory HeroesNimbleMtxFactory { private get; set; }

        [Inject]
        public TimeProvider TimeProvider { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        public void Initialize(float timeBetweenRefreshes)
        {
            ConfiguredTimeBetweenRefreshes = timeBetweenRefreshes;

            NimbleNotificationListener.RegisterListener("nimble.notification.mtx.refreshcatalogfinished", OnMtxNotification);
        }

        public void GetNimbleCatalog(System.Action<bool, NimbleBridge_MTXCatalogItem[]> onCompletion)
        {
            // always add listener
            RefreshListeners.Add(onCompletion);

            // ignore request to refresh again if we are in flight
            if (RefreshInFlight)
            {
                return;
            }
            
            // if we don't need to refresh right now, notify all listeners and clear list
            if (!CatalogNeedsRefresh())
            {
                NotifyAndClearRefreshListeners();
                return;     
            }

            RefreshCatalog();
        }

        /// <summary>
        /// Public, so a refresh can be forced regardless of age; the in-flight guard still prevents
        /// overlapping requests.
        /// </summary>
        public void RefreshCatalog()
        {
            // ignore request to refresh again if we are in flight
            if (RefreshInFlight)
            {
                return;
            }

            RefreshInFlight = true;
            HeroesNimbleMtxFactory.GetInstance().RefreshAvailableCatalogItems();
        }

        /// <summary>
        /// Example with a 30-second interval: if the last refresh succeeded at 100 seconds, a
        /// request at 125 seconds sees 25 and reuses the catalog. At 131 seconds it sees 31, which
        /// is over 30, so it refreshes.
        /// </summary>
        private bool CatalogNeedsRefresh()
        {
            // if the last attempt to refresh failed, we need to refresh
            if (!LastRefreshResult)
            {
                return true;
            }

            // if the last refresh time is too old, refresh
            if (TimeProvider.GetRealTimeSinceStartup() - LastRefreshTime > ConfiguredTimeBetweenRefreshes) 
            {
                return true;
            }

            return false;
        }

        private void OnMtxNotification(Dictionary<string, object> userData)
        {
            LastRefreshTime = TimeProvider.GetRealTimeSinceStartup();
            // Cleared before listeners are notified so a callback can start a new refresh.
            RefreshInFlight = false; 

            // Null data, a missing "1" result or a non-string result all count as failure, which
            // forces a refresh on the next request.
            if (userData != null)
            {
                string refreshSuccessful = userData["result"] as string;

                if (refreshSuccessful != "1")
                {
                    LastRefreshResult = false; 
                }
                else
                {
                    LastRefreshResult = true; 
                }
            }
            else 
            {
                LastRefreshResult = false; 
            }
            
            NotifyAndClearRefreshListeners();
        }

        private void NotifyAndClearRefreshListeners()
        {
            // Listeners get null items whenever the last refresh failed.
            NimbleBridge_MTXCatalogItem[] availableCatalogItems = LastRefreshResult ? HeroesNimbleMtxFactory.GetInstance().GetAvailableCatalogItems() : null;

            // loop through a shallow copy so we can clear the list without affecting the loop
            // (this deals w/ the list being modified as a result of the callbacks)
            List<System.Action<bool, NimbleBridge_MTXCatalogItem[]>> onCompletionCallbacks = new List<System.Action<bool, NimbleBridge_MTXCatalogItem[]>>();
            onCompletionCallbacks.AddRange(RefreshListeners);
            RefreshListeners.Clear();

            foreach (System.Action<bool, NimbleBridge_MTXCatalogItem[]> onCompletion in onCompletionCallbacks)
            {
                onCompletion(LastRefreshResult, availableCatalogItems);
            }
        }

        /// <summary>
        /// Logs each catalog item's fields, numbered from 1.
        /// </summary>
        public void DebugLogCatalog()
        {
            NimbleBridge_MTXCatalogItem[] catalog = HeroesNimbleMtxFactory.GetInstance().GetAvailableCatalogItems();

            Logger.LogDebug(LogChannels.MTX, "[NimbleMTX] Found " + catalog.Length + " item(s) in catalog");

            int itemNum = 1;
            foreach (NimbleBridge_MTXCatalogItem item in catalog)
            {
                Logger.LogDebug(LogChannels.MTX, "[NimbleMTX] Item #" + itemNum
                                + "\n  - Sku: " + item.GetSku()
                                + "\n  - Title: " + item.GetTitle()
                                + "\n  - Description: " + item.GetDescription()
                                + "\n  - Item Type: " + item.GetItemType()
                                + "\n  - Price (Decimal): " + item.GetPriceDecimal()
                                + "\n  - Price (Currency and Format): " + item.GetPriceWithCurrencyAndFormat()
                                + "\n  - Additional Info: " + item.GetAdditionalInfo()
                                + "\n  - Metadata URL: " + item.GetMetaDataUrl());
                                itemNum ++;
            }
        }
    }
}
