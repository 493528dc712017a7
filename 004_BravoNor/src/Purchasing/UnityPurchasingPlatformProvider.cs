/*
 * Maps the current runtime platform name to a purchasing platform code used by the purchase flow.
 */
using BravoNor.Common;
using UnityEngine;

namespace BravoNor.Purchasing
{
    public class UnityPurchasingPlatformProvider : PurchasingPlatformProvider
    {
        public UnityPurchasingPlatformProvider()
        {
        }

        public string GetPurchasingPlatform()
        {
            // A new runtime platform provider is created on every call, so nothing is cached.
            var runtimePlatform = new UnityRuntimePlatformProvider().GetCurrentPlatformString();

            // Exact matches: "Android" gives "gp", "iOS" gives "ios", desktop Windows or OSX gives
            // "cheat", and anything else gives "UNKNOWN".
            switch (runtimePlatform)
            {
                case "Android":
                    return "gp";
                case "iOS":
                    return "ios";
                case "Windows":
                case "OSX":
                    return "cheat";
                default:
                    return "UNKNOWN";
            }
        }
    }
}
