/*
 * Wraps a GATSClient that loads remote configuration, caches it in a local JSON file named by
 * platform and build environment, and answers typed property lookups. Initialize must run first:
 * it picks the file name and server base address, creates the client, and re-raises the client's
 * refresh event as the Strange RefreshSignal that GatsInitializer waits on. The plain getters may
 * swap the key for an A/B-tested variant supplied by GatsKeyProvider. The environment getters
 * instead append the build environment name to the key.
 */
using System;
using LanroNix.Utilities;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;
using UnityEngine;
using BravoNor.Engine;
using BravoNor.NetworkRequest;
using BravoNor.Multiplayer.Config;
using BravoNor.Multiplayer.Networking;
using BravoNor.Game;
using BravoNor.Application;

namespace BravoNor.Common
{
    public class HeroesGatsClient : GatsClientInterface   
    {
        [Inject] public GatsFactory GatsFactory { private get; set; }
        [Inject] public BuildInfoProvider BuildInfoProvider { private get; set; }
        [Inject] public GatsConfig GatsConfig { private get; set; }
        [Inject] public HeroesNetworkLog HeroesNetworkLog { private get; set; }
        [Inject] public HttpFactory HttpFactory { private get; set; }
        [Inject] public ChannelLogger ChannelLogger { private get; set; }
        [Inject] public FilePaths FilePaths { private get; set; }
        [Inject] public BravoNor.Utilities.PlayerPrefsProvider PlayerPrefsProvider { private get; set; }

        /// <summary>
        /// Player pref that points the client at another configuration server (a test server on
        /// this machine); when unset the environment's own server is used.
        /// </summary>
        public const string GATS_SERVER_URL_KEY = "gatsServerUrl";

        /// <summary>
        /// Null until Initialize runs; Update and every getter dereference it.
        /// </summary>
        private GATSClient Gats = null;
        /// <summary>
        /// Stays null if Initialize received null, which turns off A/B key substitution.
        /// </summary>
        private GatsKeyProvider GatsKeyProvider = null;
        readonly Signal RefreshSignalInternal = new Signal();
        /// <summary>
        /// Subscribers hear every GATS refresh, not only the first; GatsInitializer detaches once
        /// its wait ends.
        /// </summary>
        public Signal RefreshSignal { get { return RefreshSignalInternal; } }

        public void Initialize(GatsKeyProvider keyProvider)
        {
            String localFileName = GetLocalFileName();
            String baseUrl = GetEnvironmentGatsUrl();

            ChannelLogger.LogDebug("NET", String.Format("Initializing GATS with localFileName:'{0}' baseUrl: '{1}'", localFileName, baseUrl));
            GatsKeyProvider = keyProvider;
            Gats = GatsFactory.CreateGats(localFileName, HttpFactory.Create(), HeroesNetworkLog, baseUrl);
            // Bridges the .NET event to a Strange signal, so injected consumers can listen without
            // holding a reference to the GATSClient.
            Gats.RefreshEvent += RefreshListener;
        }

        public Boolean IsInitialized()
        {
            return Gats.IsInitialized();
        }
        public void Update()
        {
            Gats.Update();
        }

        public GATSClient GetGats()
        {
            return Gats;
        }

        public Double GetSamplingValueFor(string key)
        {
            return Gats.GetSamplingValueFor(GetAbTestedKey(key));
        }

        public float GetFloatProperty(String key, float defaultValue)
        {
            return Gats.GetFloatProperty(GetAbTestedKey(key), defaultValue);
        }
        
        public Int32 GetIntegerProperty(String key, Int32 defaultValue)
        {
            return Gats.GetIntegerProperty(GetAbTestedKey(key), defaultValue);
        }

        public Boolean GetBooleanProperty(String key, Boolean defaultValue)
        {
            return Gats.GetBooleanProperty(GetAbTestedKey(key), defaultValue);
        }

        public String GetStringProperty(String key, String defaultValue)
        {
            return Gats.GetStringProperty(GetAbTestedKey(key), defaultValue);
        }

        public String GetEnvironmentStringProperty(String key, String defautValue)
        {
            // Example: key CopernicusUrl in a VabLive build is looked up as CopernicusUrlVabLive.
            // These environment lookups skip A/B key substitution.
            return Gats.GetStringProperty(key + GetEnvironmentSuffix(), defautValue);
        }

        public Int32 GetEnvironmentIntegerProperty(String key, Int32 defautValue)
        {
            return Gats.GetIntegerProperty(key + GetEnvironmentSuffix(), defautValue);
        }

        public Boolean GetEnvironmentBooleanProperty(String key, Boolean defautValue)
        {
            return Gats.GetBooleanProperty(key + GetEnvironmentSuffix(), defautValue);
        }

        private String GetEnvironmentSuffix()
        {
            // Enum ToString yields the member name, for example Development, which becomes the key
            // suffix.
            return BuildInfoProvider.GetBuildEnvironment().ToString();
        }

        private void RefreshListener(object unused, EventArgs args)
        {
            RefreshSignalInternal.Dispatch();
        }

        private String GetAbTestedKey(string key)
        {
            // Without a key provider, every key is used as given.
            if (GatsKeyProvider != null)
            {
                string replacedKey = GatsKeyProvider.GetAbTestedGatsKey(key);
                // A substitute key is used only when GATS actually holds a record for it;
                // otherwise the original key is queried.
                if (Gats.ContainsProperty(replacedKey))
                {
                    return replacedKey;
                }
                else
                {
                    // Logs only when the provider proposed a different key; an unchanged key that
                    // is missing from GATS falls back silently.
                    if (replacedKey != key)
                    {
                        ChannelLogger.LogError("GAME", "SWRVE attempted to replace key " + key + " with " + replacedKey + ", but GATS does not contain a record for " + replacedKey + ".");
                    }
                }
            }
            return key;
        }

        private String GetLocalFileName()
        {
            String environment = String.Empty;

            // Development and both self-hosted builds share the -dev file, VabLive gets -live, and
            // any other environment gets no suffix. The file name is the lower-cased game name, a
            // dash, the platform name, the suffix, then .json.
            switch (BuildInfoProvider.GetBuildEnvironment())
            {
                case BuildEnvironment.Development     :
                case BuildEnvironment.SelfHostedStage :
                case BuildEnvironment.SelfHostedDebug :
                    environment = "-dev";
                    break;

                case BuildEnvironment.VabLive:
                    environment = "-live";
                    break;
            }

            return String.Format("{0}-{1}{2}.json", "PlantsVsZombiesHeroes".ToLower(), GatsConfig.GetPlatformName(), environment);
        }

        public String GetLocalFilePath()
        {
            // Uses the same name passed to GatsFactory in Initialize, placed in the persistent
            // data folder.
            return FilePaths.PersistentDataPath + "/" + GetLocalFileName();
        }

        private String GetEnvironmentGatsUrl()
        {
            // A non-empty override wins over every build environment; an empty string counts as
            // unset.
            String serverUrl = PlayerPrefsProvider.GetString(GATS_SERVER_URL_KEY, String.Empty);
            if (!String.IsNullOrEmpty(serverUrl))
            {
                return serverUrl;
            }

            // Development and SelfHostedDebug map to dev, SelfHostedStage maps to stage, and every
            // other environment, VabLive included, maps to live. SelfHostedStage's local file
            // still uses the -dev suffix.
            String environment = "live";

            switch (BuildInfoProvider.GetBuildEnvironment())
            {
                case BuildEnvironment.Development     :
                case BuildEnvironment.SelfHostedDebug :
                    environment = "dev";
                    break;
            
                case BuildEnvironment.SelfHostedStage  :
                    environment = "stage";
                    break;
            }

            return String.Format("https://cardgame-{0}.config.example/gats/", environment);
        }
    }
}
