/*
 * Sends gameplay metrics through a Copernicus instance and builds the common payload attached to
 * each metric. Initialize creates that instance from injected providers, reads its endpoint from
 * GATS, and snapshots device and environment fields that stay fixed for the session; every other
 * public method depends on it having run. The payload getters clone that snapshot and add values
 * read fresh, on each call, from session, identity, purchase and A/B test providers.
 * HeroesCopernicusComponent drives Update every frame and calls SaveQueue on application quit.
 */
using System;
using System.Collections;
using Lanronix.Copernicus;
using LanroNix.Utilities;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;
using UnityEngine;
using BravoNor.Application;
using BravoNor.Identity;
using BravoNor.LocalDataStore;
using BravoNor.Multiplayer.Config;
using BravoNor.Swrve;
using BravoNor.Progression;
using BravoNor.Purchasing;

namespace BravoNor.Common
{
    public class HeroesCopernicusClient : CopernicusClient
    {
        private const string COPERNICUS_URL_GATS_PROPERTY_NAME = "CopernicusUrl";

        /// <summary>
        /// Null until Initialize runs; Update, SaveQueue and both SendMetric overloads dereference
        /// it.
        /// </summary>
        private ICopernicus Copernicus;
        /// <summary>
        /// Holds the session-fixed fields; after Initialize builds it, it is only cloned, never
        /// modified.
        /// </summary>
        private Hashtable CommonImmutablePayload;

        [Inject] public HeroesCopernicusLog HeroesCopernicusLog { private get; set; }
        [Inject] public CopernicusFactory CopernicusFactory { private get; set; }
        [Inject] public IdentityProvider IdentityProvider { private get; set; }
        [Inject] public BuildInfoProvider BuildInfoProvider { private get; set; }
        [Inject] public FacebookInfoProvider FacebookInfoProvider { private get; set; }
        [Inject] public SessionInfoProvider SessionInfoProvider { private get; set; }
        [Inject] public SystemInfoProvider SystemInfoProvider { private get; set; }
        [Inject] public IThrottleProvider ThrottleProvider { private get; set; }
        [Inject] public GatsClientInterface GatsClientInterface { private get; set; }
        [Inject] public TrackingConstants Constants { private get; set; }
        [Inject] public PurchaseInfoProvider PurchaseInfoProvider { private get; set; }
        [Inject] public ProgressionUtility ProgressionUtility { private get; set; }
        [Inject] public IHeroesSwrveClient HeroesSwrveClient { private get; set; }
        [Inject] public LocalDataProvider LocalDataProvider { private get; set; }
        [Inject] public UniqueDeviceIdentifierProvider UniqueDeviceIdentifierProvider { private get; set; }
        [Inject] public LanroNix.Utilities.IPersistor Persistor { private get; set; }
        [Inject] public SamplingKeyProvider SamplingKeyProvider { private get; set; }
        [Inject] public NativePlatformBridge NativePlatformBridge { private get; set; }
        [Inject] public UserService UserService { private get; set; }


        public HeroesCopernicusClient()
        {
        }

        public void Initialize(MonoBehaviour owningBehavior)
        {
            // The usage-sharing flag is passed as a bool read once here, so a later change to
            // local data does not reach this instance.
            Copernicus = CopernicusFactory.CreateCopernicus(owningBehavior, ThrottleProvider, GetMetricsUrl(),
                                                            "PlantsVsZombiesHeroes", Constants.GetPlatformString(), BuildInfoProvider.GetBuildVersion(),
                                                            GetMetricsVersion(), UniqueDeviceIdentifierProvider.GetUniqueDeviceId(),
                                                            HeroesCopernicusLog, LocalDataProvider.GetLocalData().EnableUsageSharing,
                                                            Persistor, SamplingKeyProvider);

            CommonImmutablePayload = CreateCommonPayloadHashtable();
        }

        public Boolean IsInitialized()
        {
            // Checks the payload, which is built after the Copernicus instance, so this turns true
            // only once Initialize has run to its end.
            return (CommonImmutablePayload != null);
        }

        
        public void Update()
        {
            Copernicus.Update();
        }


        public void SaveQueue()
        {
            // Closing the Copernicus instance is how the queue gets saved; the component calls
            // this only from OnApplicationQuit.
            Copernicus.Close();
        }   

        public Hashtable GetBasePayload()
        {
            // Clone returns a new table, so the Add calls below leave the shared snapshot
            // untouched.
            Hashtable payload = (Hashtable) CommonImmutablePayload.Clone();
            
            // Hashtable.Add throws on a duplicate key, so the two fill methods must use separate
            // keys, and callers must not re-add a key already in the returned table.
            FillPayloadWithAdditionalMutableRuntimeValues(payload);
            FillPayloadWithMutableRuntimeValues(payload);

            return payload;
        }

        public Hashtable GetMinimalBasePayLoad()
        {
            // Same as GetBasePayload but without FUEComplete and LifetimeGames, which read local
            // data and user progression.
            Hashtable payload = (Hashtable) CommonImmutablePayload.Clone();
            FillPayloadWithMutableRuntimeValues(payload);
            return payload;
        }

        public void SendMetric(string inMetricsType, Hashtable inPayload)
        {
            Copernicus.SendMetric(inMetricsType, inPayload);
        }

        public void SendMetric(string inMetricsType, Hashtable inPayload, SamplingKeyProvider samplingKeyProvider)
        {
            Copernicus.SendMetric(inMetricsType, inPayload, samplingKeyProvider);
        }

        // Private


        private String GetMetricsUrl()
        {
            // Passing null means a missing CopernicusUrl entry yields a null endpoint. With
            // HeroesGatsClient, the build environment name is appended to the key before lookup.
            return GatsClientInterface.GetEnvironmentStringProperty(COPERNICUS_URL_GATS_PROPERTY_NAME, null);
        }

        private String GetMetricsVersion()
        {
            return "1.0";
        }

        private Hashtable CreateCommonPayloadHashtable()
        {
            Hashtable payload = new Hashtable();
            payload.Add("OSVersion", SystemInfoProvider.GetOperatingSystemVersion());
            payload.Add("HardwareVersion", SystemInfoProvider.GetDeviceModel());
            // Only two values are possible: LIVE when the build reports a live environment, TEST
            // otherwise.
            payload.Add("Environment", (BuildInfoProvider.IsLiveEnvironment() ? "LIVE" : "TEST"));
            payload.Add("Country", this.NativePlatformBridge.GetRawCountryCode());
            return payload;
        }

        private void FillPayloadWithAdditionalMutableRuntimeValues(Hashtable payload)
        {
            payload.Add("FUEComplete", LocalDataProvider.GetLocalData().HasCompletedFtue);   
            // LifetimeGames is omitted, not set to zero, until the user is loaded, so consumers
            // must handle a missing key.
            if (UserService.IsUserLoaded())
            {
                payload.Add("LifetimeGames",
                            ProgressionUtility.GetCompletedGameCount());
            }
        }

        private void FillPayloadWithMutableRuntimeValues(Hashtable payload)
        {
            // With HeroesSessionInfoProvider an ID is created on first request, so one exists even
            // before a session is explicitly started.
            payload.Add("SessionID", SessionInfoProvider.GetSessionID());
            payload.Add("Connected", FacebookInfoProvider.IsFacebookConnected());
            payload.Add("PlayerID", IdentityProvider.GetIdentity());
            payload.Add("TransactionCount", PurchaseInfoProvider.GetTotalPurchasesCount());
            payload.Add("TestID", HeroesSwrveClient.GetAssignedValueForAllCampaignResources("ab_test_id"));
        }
    }
}
