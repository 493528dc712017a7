/*
 * Builds the application start-up command graph on AppStartSignal. BindStartSequence splits the
 * work into eight groups with SplitCommandChain: each group is bound to a one-shot signal that
 * fires when the previous group completes. Groups marked InSequence run their commands one after
 * another. The other groups use StrangeIoC's default non-sequential execution. Asset bundle
 * preferences decide which resource, bootstrap and download commands are added. The public helpers
 * are reused by AppMinimalStartBinder and AppTestStartBinder.
 */
using BravoNor.AgeGate;
using BravoNor.AutomationServer;
using BravoNor.Common;
using BravoNor.ContentDelivery;
using BravoNor.CopernicusEvents;
using BravoNor.Decks;
using BravoNor.Draper;
using BravoNor.Game;
using BravoNor.GameCenter;
using BravoNor.Google;
using BravoNor.Identity;
using BravoNor.Inventory;
using BravoNor.LocalNotifications;
using BravoNor.NetworkRequest;
using BravoNor.Progression;
using BravoNor.Purchasing;
using BravoNor.PushNotifications;
using BravoNor.Quests;
using BravoNor.Social;
using BravoNor.Store;
using BravoNor.Swrve;
using BravoNor.UI;
using BravoNor.Utilities;

namespace BravoNor.Application
{
    public static class AppStartBinder
    {
        /// <summary>
        /// The asset bundle interpreter is added when bundles are simulated or downloads are
        /// enabled. The Unity resource loader interpreter is added in every case, after it.
        /// </summary>
        public static void BindResourceLoaderInitCommands(strange.extensions.command.api.ICommandBinding binding)
        {
            if (AssetBundlePrefs.SimulateBundles || !AssetBundlePrefs.DisableAssetBundleDownload)
            {
                binding.To<AddAssetBundleInterpreterCommand>();
            }

            binding.To<AddUnityResourceLoaderInterpreterCommand>();
        }

        /// <summary>
        /// The two checks are independent. If bundles are simulated and downloads are enabled, the
        /// editor manifest command and all four download bootstrap commands are added.
        /// </summary>
        public static void BindBootstrapNonsenseCommands(strange.extensions.command.api.ICommandBinding binding)
        {
            if (AssetBundlePrefs.SimulateBundles)
            {
                binding.To<EditorSetBootstrapAssetPathsManifestCommand>();
            }

            if (!AssetBundlePrefs.DisableAssetBundleDownload)
            {
                binding.To<WaitForCachingCommand>();
                binding.To<PrepareFromStreamingAssetsBootstrapCommand>();
                binding.To<ExceptionThrowingLoadAssetPathsManifestCommand>();
                binding.To<ExceptionThrowingLoadUnityManifestFromStreamingAssetsCommand>();
            }
        }
        #region Bindings

        private static void BindAppVersionGateCommands(strange.extensions.command.api.ICommandBinding binding)
        {
            binding.To<EnforceMinimumAppVersionCommand>();
        }

        /// <summary>
        /// Exactly one branch applies. With downloads disabled, only the editor asset path manifest
        /// is set. Otherwise the chain starts the download, waits for it to complete, and then
        /// loads the fallback bundle.
        /// </summary>
        private static void BindAssetBundleDownloadFlowCommands(strange.extensions.command.api.ICommandBinding binding)
        {
            if (AssetBundlePrefs.DisableAssetBundleDownload)
            {
                binding.To<EditorSetAssetPathsManifestCommand>();
            }
            else
            {
                binding.To<StartAssetBundleDownloadProcessCommand>()
                    .To<WaitForAssetBundleDownloadCompleteCommand>()
                    .To<LoadFallbackBundle>();
            }
        }

        /// <summary>
        /// Pack data and the pack art map are bound ahead of the card data load.
        /// </summary>
        private static void BindLoadCardDataCommands(strange.extensions.command.api.ICommandBinding binding)
        {
            binding.To<LoadPackDataCommand>()
                .To<LoadPackArtMapCommand>()
                .To<LoadAllCardDataCommand>();
        }
        
        private static void BindGameCenterToAgeGateFlowCommands(strange.extensions.command.api.ICommandBinding binding)
        {
            binding.To<StartGameCenterAuthenticationCommand>()
                .To<StartGameCenterIdentityConflictCommand>()
                .To<RefreshAgeCommand>();
        }
        
        private static void BindAgeGateFlowCommands(strange.extensions.command.api.ICommandBinding binding)
        {
            binding.To<StartGoogleSilentLoginCommand>()
                .To<AttemptSilentLoginToGoogleCommand>()
                .To<RefreshAgeCommand>();
        }

        #endregion

        /// <summary>
        /// The first group is sequenced: timing, automation server, main-thread router, storage
        /// migration and GATS setup, then resource loaders, the bootstrap manifest steps and the
        /// debug exception handler.
        /// </summary>
        public static void BindStartSequence(strange.extensions.command.api.ICommandBinder binder)
        {
            var binding = binder.Bind<AppStartSignal>();
            binding.InSequence();

            binding.To<FirstCommandTimingStepCommand>()
                .To<StartAutomationServerCommand>()
                .To<InitializeMainThreadActionRouterCommand>()
                .To<MigrateExternalStorageDataCommand>()
                .To<CopyGatsDefaultLocalFileCommand>()
                .To<InitializeGatsCommand>();

            BindResourceLoaderInitCommands(binding);
            BindBootstrapNonsenseCommands(binding);

            binding.To<DebugGlobalExceptionHandlerCommand>();

            // The second group starts only after the first completes and is not marked InSequence.
            // It waits for GATS, launches sound, maps transitions and initialises fonts.
            binding = SplitCommandChain(binding, binder);

            binding.To<WaitForGatsCommand>()
                .To<LaunchSoundManagerCommand>()
                .To<MapDefaultTransitionsCommand>()
                .To<InitializeLocalizedFontsCommand>();

            binding = SplitCommandChain(binding, binder);

            // The third group is sequenced. It covers identity, telemetry and funnel setup, the
            // version gate, asset download, data loading, social components, card data and the
            // new-player inventory.
            binding.InSequence();

            binding.To<BindMultiplayerConfigUrlsCommand>()
                .To<SetupIxlaRiaAndInitiateIdentityCommand>()
                .To<UpdateIdentityCommand>()
                .To<LoadLocalQuestProgressCommand>()
                .To<DraperInitializerCommand>()
                .To<NimbleTelemetryInitializerCommand>()
                .To<InitializeCopernicusCommand>()
                .To<InitializeFunnelProgressCommand>()
                .To<CompleteGameStartsFunnelEvent>()
                .To<SendCopernicusSessionStartFromAppLaunchCommand>()
                .To<InitializeUIBehaviorProgressTrackerCommand>();

            // The version gate is placed before the asset download, so an app below the minimum
            // version is handled before any bundles are fetched.
            BindAppVersionGateCommands(binding);
            BindAssetBundleDownloadFlowCommands(binding);
            
            binding.To<InitializePlayerDataCommand>()
                .To<UpdateSpkiHashCacheCommand>()
                .To<CopyStreamingAudioFromAssetBundleCommand>()
                .To<InitializeLocalizedStringsCommand>()
                .To<LoadInitialSoundBanksCommand>()
                .To<LoadFeatureTogglesCommand>()
                .To<LoadProgressionDataCommand>()
                .To<LoadQuestSettingsCommand>()
                .To<LoadQuestAchievementMappingCommand>()
                .To<StartAgeServiceCommand>();
            
            binding.To<InitializeNimbleRecoveredTransactionHandlerCommand>()
                .To<InitiateSocialComponentsCommand>();

            BindLoadCardDataCommands(binding);

            binding.To<InitializeNewPlayerInventoryCommand>()
                .To<ConvertCustomDeckListsToPlayerDecksCommand>()
                .To<InitializeCustomHockeyAppDataAggregatorCommand>();

            // The fourth group is not sequenced. It applies volumes, the catalog and currency and
            // feature unlock setup.
            binding = SplitCommandChain(binding, binder);

            binding.To<SetInitialVolumesFromLocalDataCommand>();
            
            binding.To<InitializeNimbleCatalogProviderCommand>()
                .To<RefreshNimbleCatalogCommand>();

            binding.To<InitializeLocalDataLocaleCurrencyUpdaterCommand>()
                .To<InitFeatureUnlockUtilsCommand>();

            // The fifth group is sequenced. It runs the Google silent login and age refresh, then
            // shows the spinner, starts Swrve and creates the top HUD.
            binding = SplitCommandChain(binding, binder);

            binding.InSequence();
            
            BindAgeGateFlowCommands(binding);
            
            binding.To<ShowNetworkRequestSpinnerCommand>()
                .To<InitSwrveCommand>()
                .To<CreateTopHudCommand>();

            // The sixth group waits for Swrve before hiding the spinner, which is why it is kept
            // in its own sequenced group.
            binding = SplitCommandChain(binding, binder);

            binding.InSequence();
            binding.To<WaitForSwrveCommand>()
                .To<HideNetworkRequestSpinnerCommand>();
            
            // The seventh group is not sequenced. It covers inventory fixup, progress migration,
            // badge, push, store preload, events, text tags and quests.
            binding = SplitCommandChain(binding, binder);

            binding.To<FixupLocalPlayerInventoryCommand>()
                .To<MigratePveProgressToUserTagsCommand>()
                .To<ClearBadgeNumberCommand>()
                .To<StartPushNoteServiceCommand>()
                .To<PreloadStoreDataForTutorialCommand>()
                .To<SendCustomNimbleEventsCommand>()
				.To<LoadDefaultInlineTextTagMappingCommand>()
				.To<RefreshAvailableQuestsCommand>();
            
            // The last group is sequenced, so the initial login is offered before the init screen
            // is hidden.
            binding = SplitCommandChain(binding, binder);

			binding.InSequence();

            binding.To<OfferInitialLoginCommand>()
                .To<Assets.Scripts.SplashScreen.HideInitScreenCommand>();
        }

        /// <summary>
        /// Closes the current group and returns the binding for the next one. Callers must reassign
        /// their variable to the returned binding, or any further commands would join the group
        /// that was already closed.
        /// </summary>
        private static strange.extensions.command.api.ICommandBinding SplitCommandChain(strange.extensions.command.api.ICommandBinding binding, strange.extensions.command.api.ICommandBinder binder)
        {
            var completionSignal = new strange.extensions.signal.impl.Signal();
            // When every command in the current binding has completed, the fresh signal is
            // dispatched.
            binding.OnCompletion(new strange.extensions.command.api.ExecuteActionCommandBindingCompletionHandler(completionSignal.Dispatch));

            // The new binding is keyed on that signal instance, so only this completion triggers
            // it.
            var splitBinding = binder.Bind(completionSignal);
            // Once removes the binding after its first firing, so the next group runs a single
            // time.
            splitBinding.Once();
            return splitBinding;
        }

        /// <summary>
        /// Adds the asset bundle download flow and then card data loading. The test and minimal
        /// start binders use it to prepare game assets.
        /// </summary>
        public static void BindGameRequiredAssetPreparationCommands(strange.extensions.command.api.ICommandBinding binding)
        {
            BindAssetBundleDownloadFlowCommands(binding);
            BindLoadCardDataCommands(binding);
        }
    }
}
