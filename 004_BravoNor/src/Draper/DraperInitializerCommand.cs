/*
 * Finds the Draper component and its native canvas ad provider under the context view, fills in
 * the client's URL parts, product, platform and language, then activates it. The command stays
 * retained while a coroutine waits for the library's static base. It then routes ad events to
 * telemetry, stores a wrapper in the service holder and releases.
 */
using System.Collections;
using LanroNix;
using LanroNix.DraperClient;
using BravoNor.Common;
using BravoNor.Engine.Utilities;
using strange.extensions.context.api;
using UnityEngine;

namespace BravoNor.Draper
{
    public class DraperInitializerCommand : Application.TimedCommand
	{
	    private const string DRAPER_SERVER_GATS_PROPERTY_NAME = "DraperServer";

		[Inject(ContextKeys.CONTEXT_VIEW)]
		// ReSharper disable once UnusedAutoPropertyAccessor.Global
		public GameObject ContextView { get; set; }

        [Inject]
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public LocaleProvider LocaleProvider { private get; set; }

	    [Inject]
		// ReSharper disable once UnusedAutoPropertyAccessor.Global
	    public GatsClientInterface GatsClientInterface { private get; set; }

	    [Inject]
		// ReSharper disable once UnusedAutoPropertyAccessor.Global
	    public HeroesNativeAdProviderActionDelegatee HeroesNativeAdProviderActionDelegatee { private get; set; }

	    [Inject]
	    // ReSharper disable once UnusedAutoPropertyAccessor.Global
	    public IRoutineRunner RoutineRunner { private get; set; }

        [Inject]
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public DraperServiceHolder DraperServiceHolder { private get; set; }

        [Inject]
        public DraperAdEventNimbleTelemetryEmitter DraperAdEventNimbleTelemetryEmitter { private get; set; }

        [Inject]
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public Engine.ChannelLogger Logger { private get; set; }

        [Inject]
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public TrackingConstants TrackingConstants { private get; set; }

        private LanroNix.Draper DraperClient;

		protected override void OnExecute()
		{
		    // The && short-circuits, so the ad provider is not looked up when Draper is missing.
		    // Retain comes before StartDraper because the coroutine calls Release later.
		    if (ConfigureDraper() && ConfigureDraperNativeAdProvider())
		    {
		        Retain();
		        StartDraper();
		    }
		}

		private bool ConfigureDraper()
		{
		    DraperClient = FindDraper();
            if (null == DraperClient)
            {
                Logger.LogError("DRAPER", "Unable to find Draper");
                return false;
            }

            // http or https: the scheme the scene's Draper object names, else https.
            DraperClient.UrlScheme = string.IsNullOrEmpty(DraperClient.UrlScheme) ? "https://" : DraperClient.UrlScheme;
	        // The server host is read from a GATS environment property, with null passed as the
	        // fallback value.
	        DraperClient.Server = GatsClientInterface
	            .GetEnvironmentStringProperty(DRAPER_SERVER_GATS_PROPERTY_NAME, null);
	        DraperClient.Product = "plants-vs-zombiesheroes";
            // The platform comes from TrackingConstants, in lower case.
            DraperClient.Platform = GetPlatform(DraperClient.Platform);
            DraperClient.Language = LocaleProvider.GetLanguageCode();
		    Logger.LogDebug("DRAPER", $"Draper config: {DraperClient.UrlScheme}{DraperClient.Server}/{"<version>"}/{DraperClient.Product}/{DraperClient.Platform}/{DraperClient.Language}");
            return true;
		}

		private bool ConfigureDraperNativeAdProvider()
		{
		    var adProvider = FindDraperNativeAdProvider();
            if (null == adProvider)
		    {
		        Logger.LogWarning("DRAPER", "Unable to find DraperNativeAdProvider");
		        return false;
		    }

            // delegate HandleAction
            var defaultHandler = adProvider.HandleAction;
	        HeroesNativeAdProviderActionDelegatee.DefaultHandler = defaultHandler;
	        adProvider.HandleAction = HeroesNativeAdProviderActionDelegatee.HandleAction;
	        return true;
		}

		private void StartDraper()
		{
		    // The lookups include inactive children, so the Draper object can sit disabled in the
		    // scene until it is configured and switched on here.
		    DraperClient.gameObject.SetActive(true);            
		    RoutineRunner.StartCoroutine(WaitForDraperToBeInitializedThenUpdateDraperServiceHolder());
		}

		private LanroNix.Draper FindDraper()
		{
		    var draper = ContextView.GetComponentsInChildren<LanroNix.Draper>(true);
		    return draper.Length > 0 ? draper[0] : null;
		}

		private DraperNativeCanvasAdProvider FindDraperNativeAdProvider()
		{
            var adProvider = ContextView.GetComponentsInChildren<DraperNativeCanvasAdProvider>(true);
		    return adProvider.Length > 0 ? adProvider[0] : null;
		}

		private string GetPlatform(string preConfiguredPlatform)
		{
		    return TrackingConstants.GetPlatformString().ToLower();
		}

	    private IEnumerator WaitForDraperToBeInitializedThenUpdateDraperServiceHolder()
        {
            // Polls once per frame until the library publishes its static base. If it never does,
            // Release is never reached and the command stays retained.
            while(LanroNix.Draper.Base == null)
            {
                yield return null;
            }

            // The telemetry handler is attached before the service is published, so it is already
            // in place for the first calls made through the holder.
            LanroNix.Draper.Base.AdEvents += DraperAdEventNimbleTelemetryEmitter.HandleAdEvent;
            var draperService = new DraperBaseWrapper {DraperBase = LanroNix.Draper.Base};
            DraperServiceHolder.DraperService = draperService;
            Release();
            
        }
    }
}
