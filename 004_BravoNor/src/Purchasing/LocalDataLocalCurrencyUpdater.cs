/*
 * Keeps the locally stored currency in step with the store catalog. Initialize subscribes to the
 * catalog-refresh-finished notification. Each successful refresh scans the catalog items'
 * additional-info JSON for a localCurrency entry. The value found, or null if none is found, is
 * written to the local data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LanroNix.Utilities;
using BravoNor.Common;
using BravoNor.LocalDataStore;
using BravoNor.Application;

namespace BravoNor.Purchasing
{
    public class LocalDataLocalCurrencyUpdater
    {
        [Inject]
        public NimbleNotificationListener NimbleNotificationListener { private get; set; }

        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        [Inject]
        public HeroesNimbleMtxFactory HeroesNimbleMtxFactory { private get; set; }

        public void Initialize()
        {
            // Must be called once before any refresh result can update the local currency; nothing
            // is read until then.
            NimbleNotificationListener.RegisterListener("nimble.notification.mtx.refreshcatalogfinished", OnCatalogRefreshed);
        }

        private void OnCatalogRefreshed(Dictionary<string, object> userData)
        {
            // check for failure first
            if (userData != null)
            {
                // The dictionary indexer throws if the notification data has no result key. A
                // value that is not a string becomes null and is treated as failure.
                string refreshSuccessful = userData["result"] as String;
               
                // Only the exact string "1" counts as success; any other value leaves the stored
                // currency unchanged.
                if (refreshSuccessful == "1")
                {
                    string locallyCachedCurrency = GetLocalCurrencyFromCatalog();
                    // Overwrites the stored value even when the scan returns null.
                    LocalDataProvider.GetLocalData().LocalCurrency = locallyCachedCurrency;
                }
            }
        }

        /// <summary>
        /// Scans items in catalog order. For example, if the first item has empty info and the
        /// second has JSON that fails to decode, the third's non-empty localCurrency is returned.
        /// If none qualifies, the method returns null.
        /// </summary>
        private string GetLocalCurrencyFromCatalog()
        {
            NimbleBridge_MTXCatalogItem[] allCatalogItems = HeroesNimbleMtxFactory.GetInstance().GetAvailableCatalogItems();

            for (int i = 0; i < allCatalogItems.Length; i++) 
            {
                NimbleBridge_MTXCatalogItem catalogItem = allCatalogItems[i];
                string jsonAdditionalInfo = catalogItem.GetAdditionalInfo();

                // ignore unset or empty additional info fields
                if (!string.IsNullOrEmpty(jsonAdditionalInfo))
                {
                    bool decodingSuccessful = false;

                    // The cast yields null when the JSON is valid but is not an object, such as an
                    // array.
                    Hashtable decodedValue = JSON.JsonDecode(jsonAdditionalInfo, ref decodingSuccessful) as Hashtable;

                    // check for successful decoding and then that we have the expected value type
                    if (!decodingSuccessful || decodedValue == null)
                    {
                        // move on in case another catalog item has it properly set
                        continue;
                    }

                    if (decodedValue.ContainsKey("localCurrency"))
                    {
                        string localCurrency = decodedValue["localCurrency"].ToString();

                        if (!string.IsNullOrEmpty(localCurrency)) 
                        {
                            // the first item to have currency set (along with valid json) wins
                            return localCurrency;
                        }
                    }
                }
            }

            return null;
        }
    }
}
