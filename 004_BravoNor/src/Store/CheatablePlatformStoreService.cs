/*
 * Chooses, on each call, between the catalog-priced cheat store service and the Nimble-backed
 * service, and forwards the IDs and callback unchanged.
 */
using System;
using System.Collections.Generic;
using BravoNor.Cheats;
using UnityEngine;

namespace BravoNor.Store {
    public class CheatablePlatformStoreService : PlatformStoreService {
        [Inject]
        public DebugConfig DebugConfig { private get; set; }

        [Inject(PlatformStoreServiceNamedInjection.CheatPlatformStoreService)]
        public PlatformStoreService CheatsPlatformStoreService { private get; set; }

        [Inject(PlatformStoreServiceNamedInjection.NimblePlatformStoreService)]
        public PlatformStoreService NimblePlatformStoreService { private get; set; }

        public void StoreDataForSkus(IEnumerable<string> platformSkuIds, Action<bool, IDictionary<string, StoreData>> onCompletion) {
            // The flag is read on every call, so changing it in DebugConfig switches the price
            // source for the next request without reinjection.
            if (DebugConfig.UseCheatsPurchaseFlow) {
                CheatsPlatformStoreService.StoreDataForSkus(platformSkuIds, onCompletion);
            } else {
                NimblePlatformStoreService.StoreDataForSkus(platformSkuIds, onCompletion);
            }
        }
    }
}
