/*
 * Connects the game's injected services to the IxlaRia social module through one long-lived
 * object. Start must run before the other calls: it instantiates the interface prefab, subscribes
 * handlers to IxlaRia signals, and then hands IxlaRia delegates for loading, instantiating and
 * localising, so later IxlaRia work runs through the game's own loader, cache and text. Incoming
 * IxlaRia events pass through private handlers that re-dispatch them as game signals, while
 * outgoing requests are public methods that dispatch IxlaRia signals. State shared between these
 * paths includes the interface reference, the resource cache, the conflicted persona list, the
 * presence status and several login flags that callbacks write.
 */
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.signal.impl;
using BravoNor.Audio;
using BravoNor.Common;
using BravoNor.Cheats;
using BravoNor.CopernicusEvents;
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.PVP;
using BravoNor.Progression;
using BravoNor.UI;
using BravoNor.Utilities;
using IxlaRia;

namespace BravoNor.Social
{
    /// <summary>
    /// Bridges the game to the IxlaRia social UI. It loads the social prefabs, passes the game's
    /// resource loader, localiser and sounds to IxlaRia, and turns IxlaRia signals into game
    /// signals for sign-in, identity conflicts, chat and challenges. Most public calls do nothing
    /// when IxlaRiaInterface failed to load, but some call it directly and need it to exist.
    /// </summary>
    public class HeroesSocialService : SocialService
    {
        /// <summary>
        /// Prefix that InstantiateSocialPrefab joins to each prefab path below. The prefab paths
        /// have no leading slash, so the trailing slash here supplies the separator.
        /// </summary>
        public readonly string SocialBundlePath = "Social/";
        public readonly string AntViewPrefabPath = "Prefabs/AntViewHeroes";
        public readonly string IxlaRiaInterfacePath = "Prefabs/IxlaRiaInterface";

        /// <summary>
        /// Read and written only through the WasPersonaAuthenticatedByGoogle property. No IxlaRia
        /// callback in this class sets it, so it changes only when a caller assigns the property.
        /// </summary>
        private bool WasAuthenticatedByGoogle = false;
        /// <summary>
        /// Replaced by a new list, not appended to, each time IxlaRia starts a reconciliation
        /// fetch, so it holds only the IDs from the latest request. It starts empty.
        /// </summary>
        private List<string> ConflictedIDs = new List<string>();

        /// <summary>
        /// Null until CreateIxlaRiaInterface finds the component, and no other code assigns it. If
        /// that lookup fails it stays null for the life of the service.
        /// </summary>
        private IxlaRia.IxlaRiaInterface IxlaRiaInterface;
        /// <summary>
        /// Every InstantiateSocialPrefab call writes this field. After Start it refers to the
        /// AntView instance, which CheatShowMenu searches for a spawner.
        /// </summary>
        private GameObject AntViewGameObject;
        private AutoGUISoundEventGenerator AutoGUISoundEventGeneratorInstance; // Only accessible via property
        /// <summary>
        /// Stored by ShowPersonaNameSelector and run by PersonaNameSelectorResponse when IxlaRia
        /// reports a chosen name. A second ShowPersonaNameSelector call overwrites the first
        /// action.
        /// </summary>
        private System.Action PersonaNameSetSuccessAction;
        /// <summary>
        /// Reset to zero by Start and CheatResetPersonaName, and passed as the value of the
        /// UsernameInput funnel event.
        /// </summary>
        private int PersonaNameSelectorAttemptsForSuccess = 0;
        /// <summary>
        /// Cached result of searching the scene for the object named "ApplicationRoot". Once found,
        /// later prefab instantiations reuse it; while it is not found, each instantiation searches
        /// again.
        /// </summary>
        private GameObject ApplicationRootGameObject;
        /// <summary>
        /// Cache keyed by resource path, shared by the sync and async loaders handed to IxlaRia. It
        /// lives as long as this service.
        /// </summary>
        private readonly Dictionary<string, UnityEngine.Object> LocalResourceCache = new Dictionary<string, Object>();
        /// <summary>
        /// Written only by OnWasPersonaAuthenticatedByGameCenter, which detaches itself after one
        /// answer, so the flag holds the result of the most recent login flow that answered.
        /// </summary>
        private bool WasAuthenticatedByGameCenter = false;
        /// <summary>
        /// Rewritten by each completed reconciliation lookup. It is true only when that lookup
        /// returned at least one record and IxlaRia was loaded to receive it.
        /// </summary>
        private bool HasUserDataForConflictedPersonasLoaded = false;
        /// <summary>
        /// Set from outside through SetSocialNetworkBlockingPopup. HandleAndroidBackButton forwards
        /// each back press to it before it looks at the social screens.
        /// </summary>
        private ISocialNetworkBlockingPopup SocialNetworkBlockingPopup;
        /// <summary>
        /// Holds the last status that was actually dispatched to IxlaRia. It is null until the
        /// first SetPresenceStatus call passes both of its checks.
        /// </summary>
        private string LastSetPresenceStatus;
        private static readonly List<char> AcceptedCharacters = new List<char> { '-', '_' };
        /// <summary>
        /// Local copy of the value last sent to IxlaRia. Only SetAllowIdentityReconciliationScreen
        /// writes it.
        /// </summary>
        private bool AllowIdentityReconciliationScreen;

        /// <summary>
        /// The injection framework fills the [Inject] properties after the object is built, so none
        /// of them can be used from a constructor. Start is the earliest place that reads them.
        /// </summary>
        [Inject]
        public ResourceLoader ResourceLoader { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        [Inject]
        public FunnelProgressTracker FunnelProgressTracker { private get; set; }

        [Inject]
        public LocalizationMapper LocalizationMapper { get; set; }

        public AutoGUISoundEventGenerator AutoGUISoundEventGenerator
        {
            get
            {
                // Resolves the generator from the injection binder on first read only and stores
                // it, so every later read returns the same instance. InstantiatePrefab is the
                // reader in this class.
                return AutoGUISoundEventGeneratorInstance ?? (AutoGUISoundEventGeneratorInstance = InjectionBinder.GetInstance<AutoGUISoundEventGenerator>());
            }
        }
        
        [Inject] public strange.extensions.injector.api.IInjectionBinder InjectionBinder { private get; set; }

        [Inject]
        public GameObjectInstantiator GameObjectInstantiator { get; set; }

        [Inject(ThrottleCheats.Social)]
        public ThrottleCheatEnabledProvider SocialServiceEnabledProvider { get; set; }

        [Inject]
        public StartChallengeGameSignal StartChallengeGameSignal { private get; set; }

        [Inject]
        public GatsClientInterface GatsClientInterface { get; set; }

        [Inject]
        public OnLookUpDataForIdentityReconciliationCompletedSignal OnLookUpDataForIdentityReconciliationCompletedSignal { private get; set; }

        [Inject]
        public IdentityChangedSignal IdentityChangedSignal { private get; set; }

        [Inject]
        public LookUpDataForIdentityReconciliationSignal LookUpDataForIdentityReconciliationSignal { private get; set; }

        [Inject]
        public OnlineRequiredForIdentityReconciliationSignal OnlineRequiredForIdentityReconciliationSignal { private get; set; }

        [Inject]
        public GenericSoundSignal SoundSignal { private get; set; }

        [Inject]
        public OnChatMessageSignal OnChatMessageSignal { private get; set; }
        
        [Inject]
        public SocialTelemetryService SocialTelemetryUtilities { private get; set; }
        
        [Inject]
        public NimbleNetwork NimbleNetworkWrapper { private get; set; }
        
        [Inject]
        public SocialLoginStatusChangedSignal SocialLoginStatusChangedSignal { private get; set; }
        
        [Inject]
        public SocialIdentityReconciliationSignal SocialIdentityReconciliationSignal { private get; set; }
        
        [Inject]
        public SocialAccountSelectionSignal SocialAccountSelectionSignal { private get; set; }

        [Inject]
        public OnlineRequiredForSocialFeaturesSignal OnlineRequiredForSocialFeaturesSignal { private get; set; }

        [Inject]
        public INetworkMonitorService NetworkMonitorService { private get; set; }

        [Inject]
        public BravoNor.Utilities.StringFormatter StringFormatter { private get; set; }
        
        [Inject]
        public MinimizeAndroidAppSignal MinimizeAndroidAppSignal { private get; set; }

        public bool WasPersonaAuthenticatedByGoogle
        {
            get
            {
                return WasAuthenticatedByGoogle;
            }
            set
            {
                WasAuthenticatedByGoogle = value;
            }
        }

        public bool WasPersonaAuthenticatedByGameCenter { get { return WasAuthenticatedByGameCenter; } }
        
        /// <summary>
        /// Reports the flag from the most recent completed lookup, not from any lookup that
        /// happened earlier.
        /// </summary>
        public bool HasConflictedPersonaUserDataFromGameServer { get { return HasUserDataForConflictedPersonasLoaded; } }

        public bool GetAllowIdentityReconciliationScreen()
        {
            return AllowIdentityReconciliationScreen;
        }

        /// <summary>
        /// Stores the flag before dispatching, so GetAllowIdentityReconciliationScreen already
        /// returns the new value while IxlaRia handles the signal. There is no null check, so
        /// IxlaRiaInterface has to exist; Start calls this only after checking that it does.
        /// </summary>
        public void SetAllowIdentityReconciliationScreen(bool val)
        {
            AllowIdentityReconciliationScreen = val;
            IxlaRiaInterface.DispatchSignalWithValue<IxlaRia.OnAllowIdentityReconciliationScreenSignal, bool>(val);
        }

        /// <summary>
        /// Queries GATS again on every call and logs the value each time, passing true as the
        /// second argument. The result is inverted: a property value of true means social is
        /// active, so the method returns false.
        /// </summary>
        public bool IsKillSwitched()
        {
            bool isSocialActive = this.GatsClientInterface.GetBooleanProperty("AntelopeSocialActive", true);
            ChannelLogger.LogDebug("SOCIAL", "Social Active via GATS : " + isSocialActive);

            return !isSocialActive;
        }

        /// <summary>
        /// Any Nimble status other than STATUS_OK counts as offline, so every non-OK state takes
        /// the offline branches in this class.
        /// </summary>
        public bool IsOffline()
        {
            return NimbleNetworkWrapper.GetNetworkStatus() != NimbleBridge_Network.NimbleBridge_Network_Status.STATUS_OK;
        }

        /// <summary>
        /// Returns the stored list itself, not a copy. Changes a caller makes to it show up here
        /// until the next reconciliation fetch replaces the list.
        /// </summary>
        public List<string> GetConflictedPersonaIDs()
        {
            return ConflictedIDs;
        }

        /// <summary>
        /// Creates the interface prefab first, because every listener below is attached to it. If
        /// the prefab fails to load, all IxlaRia wiring is skipped, but the AntView prefab, the
        /// delegates setup and the network monitor still run.
        /// </summary>
        public virtual void Start(System.Action onNimbleInitializeInvoked, System.Action onNimbleInitializeFailedWithoutIdentity)
        {
            ChannelLogger.LogVerbose("SOCIAL", "Starting up Social Service");
            CreateIxlaRiaInterface();

            if (IxlaRiaInterface != null)
            {
                // Reconciliation stays blocked until a caller allows it. This also tells IxlaRia
                // the current value.
                SetAllowIdentityReconciliationScreen(false);
                AddListenersForIdentityReconciliation();
                AddListenersForSecondaryAuthenticators();
                AddListenersForIxlaRiaTelemetry();
                AddListenersForChat();
                AddHasIdentityConflictListener();
                AddListenersForFriendServices();

                // Nimble may already be initialised before these listeners exist, so the current
                // state is checked first and the matching callback runs at once. The signal
                // listeners added next handle transitions that happen later.
                if (IxlaRiaInterface.IsNimbleInitializeInvoked())
                {
                    onNimbleInitializeInvoked();
                }
                else if (IxlaRiaInterface.IsNimbleInitializeFailedWithoutIdentityInvoked())
                {
                    onNimbleInitializeFailedWithoutIdentity();
                }
                AddListenersForNimbleInitialization(onNimbleInitializeInvoked, onNimbleInitializeFailedWithoutIdentity);

                // A challenge that becomes ready is passed to the game through
                // HandleChallengeReadyForPlay, and each loaded screen view plays a sound through
                // HandleScreenViewLoaded.
                IxlaRiaInterface.GetChallengeReadyForPlaySignal().AddListener(HandleChallengeReadyForPlay);
                IxlaRiaInterface.GetSignalWithParam<IxlaRia.ScreenViewLoadedSignal, IxlaRia.ScreenView>().AddListener(HandleScreenViewLoaded);
            }

            // Must come after CreateIxlaRiaInterface, because both calls write AntViewGameObject
            // and the AntView instance has to be the one left in it.
            InstantiateSocialPrefab(AntViewPrefabPath);
            // SetupResourceLoader and SetupLocalizer each check IxlaRiaInterface themselves and do
            // nothing when it is null. The network monitor starts in both cases.
            SetupResourceLoader();
            SetupLocalizer();
            NetworkMonitorService.StartMonitor();
            PersonaNameSelectorAttemptsForSuccess = 0;
        }

        /// <summary>
        /// Subscribes the caller's own delegates, so detaching them later would need the same
        /// delegate instances. No method in this class removes them.
        /// </summary>
        private void AddListenersForNimbleInitialization(System.Action onNimbleInitializeInvoked,
            System.Action onNimbleInitializeFailedWithoutIdentity)
        {
            IxlaRiaInterface.GetSignal<IxlaRia.OnNimbleInitializeInvokedSignal>().AddListener(onNimbleInitializeInvoked);

            IxlaRiaInterface.GetSignal<IxlaRia.OnNimbleInitializeFailedWithoutIdentitySignal>()
                .AddListener(onNimbleInitializeFailedWithoutIdentity);
        }

        /// <summary>
        /// Dispatches only when IxlaRia is loaded; otherwise the call does nothing and reports
        /// nothing.
        /// </summary>
        public void TriggerStandaloneInitiateIdentityComponent()
        {
            if (IxlaRiaInterface != null)
            {
                IxlaRiaInterface.DispatchSignal<IxlaRia.StandaloneInitiateIdentityComponentSignal>();
            }
        }

        /// <summary>
        /// Walks the screen list from its last entry back to the first and handles only the first
        /// screen that has an AndroidBackButtonHandler. Screens without a handler are skipped. For
        /// example, with [A with handler, B without], B is skipped, A is handled and the result is
        /// true. The blocking popup is told about the press first, but it neither stops the search
        /// nor changes the result.
        /// </summary>
        public bool HandleAndroidBackButton()
        {
            var networkConnectivityBlocker = this.GetSocialNetworkBlockingPopup();
            if (networkConnectivityBlocker != null)
            {
                networkConnectivityBlocker.OnBackPressed();
            }

            List<GameObject> screens = GetSocialScreenGameObjects();
            for (int i = screens.Count - 1; i >= 0; i--)
            {
                GameObject screen = screens[i];
                AndroidBackButtonHandler backButtonHandler = screen.GetComponent<AndroidBackButtonHandler>();
                if (backButtonHandler == null)
                {
                    continue;
                }

                HandleAndroidButtonBehaviour(screen, backButtonHandler);
                return true;
            }

            return false;
        }

        /// <summary>
        /// GoToPreviousScreen and ClosePopUp both close the screen through its close-button signal,
        /// while MinimizeApp opens a confirmation popup instead. Any other behaviour value does
        /// nothing here, yet HandleAndroidBackButton still returns true for it.
        /// </summary>
        private void HandleAndroidButtonBehaviour(GameObject screen, AndroidBackButtonHandler buttonHandler)
        {
            switch (buttonHandler.BackButtonBehaviour)
            {
                case BackButtonBehaviour.GoToPreviousScreen:
                case BackButtonBehaviour.ClosePopUp:
                    PopSocialScreen(screen);
                    break;
                case BackButtonBehaviour.MinimizeApp:
                    ShowConfirmMinimizeAppScreen();
                    break;
            }
        }

        private List<GameObject> GetSocialScreenGameObjects()
        {
            IxlaRia.IScreenLoader screenLoader = GetScreenLoader();
            // Returns an empty list when IxlaRia is not loaded, so the back-button loop finds
            // nothing and returns false.
            return screenLoader != null ? screenLoader.GetScreenGameObjects() : new List<GameObject>();
        }

        private IxlaRia.IScreenLoader GetScreenLoader()
        {
            return IxlaRiaInterface == null ? null : IxlaRiaInterface.GetInstance<IxlaRia.IScreenLoader>();
        }

        /// <summary>
        /// Fires the screen's own close-button signal, so the screen's normal close handling runs.
        /// A GameObject without a ScreenView is ignored.
        /// </summary>
        private void PopSocialScreen(GameObject go)
        {
            IxlaRia.ScreenView screen = go.GetComponent<IxlaRia.ScreenView>();
            if (screen == null)
            {
                return;
            }

            screen.OnCloseButtonClickedSignal.Dispatch();
        }

        /// <summary>
        /// Reached only after GetSocialScreenGameObjects found a screen through the loader, so
        /// GetScreenLoader is non-null here. Only the yes answer gets a listener; any other answer
        /// leads to no action from this class.
        /// </summary>
        private void ShowConfirmMinimizeAppScreen()
        {
            ConfirmMinimizeAppView confirmMinimizeAppView = GetScreenLoader().LoadView<ConfirmMinimizeAppView>(SocialBundlePath + "Prefabs/ConfirmMinimizeAppPopup");
            confirmMinimizeAppView.OnYesPressedSignal.AddListener(HandleConfirmMinimizeApp);
        }

        private void HandleConfirmMinimizeApp()
        {
            MinimizeAndroidAppSignal.Dispatch();
        }

        /// <summary>
        /// Each unread-count change forwards the whole ChatLog, not just a number, to the game's
        /// OnChatMessageSignal.
        /// </summary>
        private void AddListenersForChat()
        {
            IxlaRia.OnChatUnreadMessageCountChangedSignal signal = IxlaRiaInterface.GetSignalWithParam<IxlaRia.OnChatUnreadMessageCountChangedSignal, IxlaRia.ChatLog>();
            signal.AddListener(OnChatUnreadMessageCountChanged);
        }

        private void OnChatUnreadMessageCountChanged(IxlaRia.ChatLog log)
        {
            OnChatMessageSignal.Dispatch(log);
        }

        public int GetChatUnreadMessageCount()
        {
            // Reports zero unread messages when IxlaRia is not loaded.
            return IxlaRiaInterface == null ? 0 : IxlaRiaInterface.ChatGetUnreadMessageCount();
        }

        /// <summary>
        /// Order matters here. The copy must be taken before ClearChallengeState, which clears
        /// IxlaRia's challenge, so the game receives the values the challenge had when it became
        /// ready.
        /// </summary>
        private void HandleChallengeReadyForPlay(IxlaRia.ChallengeState challengeState)
        {
            CloseAllSocialScreenViews();
            IxlaRia.ChallengeState challengeStateClone = CloneChallengeState(challengeState);
            ClearChallengeState();
            StartChallengeGameSignal.Dispatch(challengeStateClone);
        }

        /// <summary>
        /// Needs IxlaRiaInterface to exist; there is no null check. HandleChallengeReadyForPlay
        /// relies on this call to clear the screens before the challenge starts.
        /// </summary>
        public void CloseAllSocialScreenViews()
        {
            IxlaRiaInterface.GetInstance<IxlaRia.IScreenLoader>().CloseAllScreenViews();
        }

        /// <summary>
        /// Needs IxlaRiaInterface to exist; there is no null check, so it throws instead of
        /// returning false when IxlaRia is not loaded.
        /// </summary>
        public bool AreSocialScreenViewsOpen()
        {
            return IxlaRiaInterface.GetInstance<IxlaRia.IScreenLoader>().AreScreenViewsOpen();
        }


        public void SetSocialNetworkBlockingPopup(ISocialNetworkBlockingPopup screen)
        {
            this.SocialNetworkBlockingPopup = screen;
        }

        public ISocialNetworkBlockingPopup GetSocialNetworkBlockingPopup()
        {
            return this.SocialNetworkBlockingPopup;
        }

        /// <summary>
        /// Resets the challenge held by IxlaRia's ChallengeManager, which is why
        /// HandleChallengeReadyForPlay takes its copy first.
        /// </summary>
        private void ClearChallengeState()
        {
            IxlaRiaInterface.GetInstance<IxlaRia.ChallengeManager>().ClearChallenge();
        }

        /// <summary>
        /// Builds a new ChallengeState from four fields. Any other fields of ChallengeState keep
        /// their default values in the copy, and any reference-typed values are shared with the
        /// original rather than duplicated.
        /// </summary>
        private IxlaRia.ChallengeState CloneChallengeState(IxlaRia.ChallengeState original)
        {
            IxlaRia.ChallengeState clonedState = new IxlaRia.ChallengeState
            {
                GameMetadataOpponent = original.GameMetadataOpponent,
                GameMetadataPlayer = original.GameMetadataPlayer,
                PersonaID = original.PersonaID,
                Status = original.Status
            };
            return clonedState;
        }

        /// <summary>
        /// Maps IxlaRia's login and conflict events to game signals. The handlers near the end of
        /// the class turn each event into SocialLoginStatus or SocialIdentityReconciliationStatus
        /// values.
        /// </summary>
        private void AddListenersForSecondaryAuthenticators()
        {
            IxlaRiaInterface.GetSignalWithParam<IxlaRia.StartedLoginToSecondaryAuthenticatorSignal, string>().AddListener(OnStartedLoginToSecondaryAuthenticator);
            IxlaRiaInterface.GetSignal<IxlaRia.LoginToSecondaryAuthenticatorFailedSignal>().AddListener(OnLoginToSecondaryAuthenticatorFailed);
            IxlaRiaInterface.GetSignal<IxlaRia.LoginToSecondaryAuthenticatorSuccessfulSignal>().AddListener(OnLoginToSecondaryAuthenticatorSuccessful);
            IxlaRiaInterface.GetSignal<IxlaRia.ConflictResolveWithIdentityChangeSignal>().AddListener(OnConflictResolvedWithIdentityChange);
            IxlaRiaInterface.GetSignal<IxlaRia.ConflictResolveWithoutIdentityChangeSignal>().AddListener(OnConflictResolvedWithoutIdentityChange);
            IxlaRiaInterface.GetSignal<IxlaRia.IdentityReconciliationScreenDisplayedSignal>().AddListener(OnIdentityReconciliationScreenDisplayed);
        }

        public bool HasConflictedIds()
        {
            // Needs IxlaRiaInterface to exist; there is no null check here.
            if (IxlaRiaInterface.HasConflictedIds())
                return true;
            return false;
        }

        /// <summary>
        /// Sets up the reconciliation round trip. IxlaRia sends persona IDs,
        /// OnStartFetchDataForIdentityReconciliationSignal stores them and asks the game for a
        /// lookup, the game answers on the completed signal, and the converted records go back to
        /// IxlaRia. IxlaRia's soft-restart request is routed to OnPlayerChoseIdentity.
        /// </summary>
        private void AddListenersForIdentityReconciliation()
        {
            IxlaRia.StartFetchDataForIdentityReconciliationSignal fetchDataForIdentityReconciliationSignal = IxlaRiaInterface.GetSignalWithParam<IxlaRia.StartFetchDataForIdentityReconciliationSignal, List<string>>();
            fetchDataForIdentityReconciliationSignal.AddListener(OnStartFetchDataForIdentityReconciliationSignal);

            IxlaRia.TriggerSoftRestartSignal triggerSoftRestartSignal = IxlaRiaInterface.GetSignal<IxlaRia.TriggerSoftRestartSignal>();
            triggerSoftRestartSignal.AddListener(OnPlayerChoseIdentity);

            OnLookUpDataForIdentityReconciliationCompletedSignal.AddListener(OnFetchDataForIdentityReconciliationCompleted);
        }

        /// <summary>
        /// Removes the same three subscriptions that AddListenersForIdentityReconciliation added.
        /// It is used when the player picks an identity while online, so these handlers stop
        /// reacting before the identity changes.
        /// </summary>
        private void RemoveListenersForIdentityReconciliation()
        {
            IxlaRia.StartFetchDataForIdentityReconciliationSignal fetchDataForIdentityReconciliationSignal = IxlaRiaInterface.GetSignalWithParam<IxlaRia.StartFetchDataForIdentityReconciliationSignal, List<string>>();
            fetchDataForIdentityReconciliationSignal.RemoveListener(OnStartFetchDataForIdentityReconciliationSignal);

            IxlaRia.TriggerSoftRestartSignal triggerSoftRestartSignal = IxlaRiaInterface.GetSignal<IxlaRia.TriggerSoftRestartSignal>();
            triggerSoftRestartSignal.RemoveListener(OnPlayerChoseIdentity);

            OnLookUpDataForIdentityReconciliationCompletedSignal.RemoveListener(OnFetchDataForIdentityReconciliationCompleted);
        }

        /// <summary>
        /// Passes every IxlaRia telemetry event, with its type and parameter dictionary, to
        /// SocialTelemetryService unchanged.
        /// </summary>
        private void AddListenersForIxlaRiaTelemetry()
        {
            IxlaRia.SendIxlaRiaTelemetrySignal sendIxlaRiaTelemetrySignal = IxlaRiaInterface.GetSignalWithParams<IxlaRia.SendIxlaRiaTelemetrySignal, string, Dictionary<string, string>>();
            sendIxlaRiaTelemetrySignal.AddListener(OnIxlaRiaTelemetryEvent);
        }

        private void RemoveListenersForIxlaRiaTelemetry()
        {
            IxlaRia.SendIxlaRiaTelemetrySignal sendIxlaRiaTelemetrySignal = IxlaRiaInterface.GetSignalWithParams<IxlaRia.SendIxlaRiaTelemetrySignal, string, Dictionary<string, string>>();
            sendIxlaRiaTelemetrySignal.RemoveListener(OnIxlaRiaTelemetryEvent);
        }

        private void OnIxlaRiaTelemetryEvent(string eventType, Dictionary<string, string> eventParams)
        {
            SocialTelemetryUtilities.ProcessTelemetryEvent(eventType, eventParams);
        }

        /// <summary>
        /// Dispatches only when IxlaRia is loaded. IxlaRia then decides whether to show the screen,
        /// which may depend on the allow flag sent through SetAllowIdentityReconciliationScreen.
        /// </summary>
        public void ShowIdentityReconciliationScreen()
        {
            if (IxlaRiaInterface != null)
            {
                IxlaRiaInterface.DispatchSignal<IxlaRia.ReconcilePersonaConflictSignal>();
            }
        }

        private void OnFetchDataForIdentityReconciliationCompleted(IdentityDataSet set)
        {
            // Copies the game's identity records into IxlaRia's type, keeping the order and index
            // of each entry.
            IxlaRia.IdentityData[] localIdentityData = new IxlaRia.IdentityData[set.DataSet.Count];
            // Example: a set with two records gives an array of length 2, where entry 1 holds the
            // second record's Index, PersonaID, LastPlayed and CardsCollected.
            for (int i = 0; i < set.DataSet.Count; i++)
            {
                localIdentityData[i] = new IxlaRia.IdentityData(
                    set.DataSet[i].Index,
                    set.DataSet[i].PersonaID,
                    set.DataSet[i].LastPlayed,
                    set.DataSet[i].CardsCollected);
            }

            // An empty result, or no IxlaRia, leaves the flag false and dispatches nothing, so
            // IxlaRia never gets an empty list.
            if (IxlaRiaInterface != null && localIdentityData.Length > 0)
            {
                HasUserDataForConflictedPersonasLoaded = true;
                IxlaRiaInterface.DispatchSignalWithValue<IxlaRia.OnCompleteFetchDataForIdentityReconciliationSignal, IxlaRia.IdentityData[]>(localIdentityData);
            }
            else
            {
                HasUserDataForConflictedPersonasLoaded = false;
            }
        }

        /// <summary>
        /// Runs the same path as IxlaRia's own request, so the cheat also replaces ConflictedIDs
        /// and starts a game lookup.
        /// </summary>
        public void Cheat_StartFetchDataForIdentityReconciliationSignal(List<string> personaIDs)
        {
            OnStartFetchDataForIdentityReconciliationSignal(personaIDs);
        }

        /// <summary>
        /// Copies the incoming list, so later changes IxlaRia makes to its own list do not reach
        /// ConflictedIDs. The dispatched signal carries no IDs, so other code can read them only
        /// through GetConflictedPersonaIDs.
        /// </summary>
        private void OnStartFetchDataForIdentityReconciliationSignal(List<string> personaIDs)
        {
            ConflictedIDs = new List<string>(personaIDs);
            LookUpDataForIdentityReconciliationSignal.Dispatch();
        }

        /// <summary>
        /// When online, the reconciliation and telemetry listeners are removed before
        /// IdentityChangedSignal fires, so none of these handlers run during the identity change.
        /// When offline, the listeners stay attached and only the online-required signal fires, so
        /// a later soft-restart request reaches this method again.
        /// </summary>
        private void OnPlayerChoseIdentity()
        {
            if (!IsOffline())
            {
                RemoveListenersForIdentityReconciliation();
                RemoveListenersForIxlaRiaTelemetry();
                IdentityChangedSignal.Dispatch();
            }
            else
            {
                OnlineRequiredForIdentityReconciliationSignal.Dispatch();
            }
        }

        /// <summary>
        /// Called both by Start and by StartGameCenterLoginFlow. OnHasIdentityConflict removes the
        /// subscription after handling one answer, so each subscription reacts to a single conflict
        /// result.
        /// </summary>
        private void AddHasIdentityConflictListener()
        {
            IxlaRia.HasIdentityConflictSignal signal = IxlaRiaInterface.GetSignalWithParam<IxlaRia.HasIdentityConflictSignal, bool>();
            signal.AddListener(OnHasIdentityConflict);
        }

        private void RemoveHasIdentityConflictListener()
        {
            IxlaRia.HasIdentityConflictSignal signal = IxlaRiaInterface.GetSignalWithParam<IxlaRia.HasIdentityConflictSignal, bool>();
            signal.RemoveListener(OnHasIdentityConflict);
        }

        /// <summary>
        /// Routes IxlaRia's friend-removal requests through OnAttemptRemoveFriendIfOnline, which
        /// checks the network before anything reaches IxlaRia.
        /// </summary>
        private void AddListenersForFriendServices()
        {
            IxlaRiaInterface.GetSignalWithParam<IxlaRia.AttemptRemoveFriendIfOnlineSignal, FriendRecord>().AddListener(OnAttemptRemoveFriendIfOnline);
        }

        private void OnAttemptRemoveFriendIfOnline(FriendRecord friendRecord)
        {
            // Offline removals never reach IxlaRia; only the online-required signal is raised.
            if(IsOffline())
            {
                this.OnlineRequiredForSocialFeaturesSignal.Dispatch();
                return;
            }

            IxlaRiaInterface.DispatchSignalWithValue<IxlaRia.RemoveFriendSignal, FriendRecord>(friendRecord);
        }

        private GameObject InstantiateSocialPrefab(string path)
        {
                // Every path is loaded under SocialBundlePath. For example,
                // "Prefabs/IxlaRiaInterface" becomes "Social/Prefabs/IxlaRiaInterface".
                GameObject ixlaRiaGameObjectBase = ResourceLoader.LoadResource<GameObject>(SocialBundlePath + path);
                if (ixlaRiaGameObjectBase == null)
                {
                    ChannelLogger.LogError("SOCIAL", "ixlaRiaGameObjectBase is null.");
                    return null;
                }
                
                // The instance is stored in AntViewGameObject for every path, the interface prefab
                // included. CreateIxlaRiaInterface uses the returned object, not the field.
                AntViewGameObject = Object.Instantiate(ixlaRiaGameObjectBase);
                // GameObject.Find runs only while the root is still unknown. If no ApplicationRoot
                // exists, the instance stays at the top of the scene hierarchy and the next call
                // searches again.
                ApplicationRootGameObject = ApplicationRootGameObject ?? GameObject.Find("ApplicationRoot");
                if(ApplicationRootGameObject != null)
                {
                    // With worldPositionStays set to false, the prefab keeps its local position,
                    // rotation and scale relative to the new parent instead of keeping its world
                    // placement.
                    AntViewGameObject.transform.SetParent(ApplicationRootGameObject.transform, false);
                }
                return AntViewGameObject;
        }

        /// <summary>
        /// IxlaRiaInterface stays null if the prefab fails to load or has no IxlaRiaInterface
        /// component. The many null checks below cover this case.
        /// </summary>
        private void CreateIxlaRiaInterface()
        {
            GameObject ixlaRiaInterfaceGameObject = InstantiateSocialPrefab(IxlaRiaInterfacePath);
            if (ixlaRiaInterfaceGameObject != null)
            {
                IxlaRiaInterface = ixlaRiaInterfaceGameObject.GetComponent<IxlaRia.IxlaRiaInterface>();
            }
        }

        private void SetupResourceLoader()
        {
            if (IxlaRiaInterface != null)
            {
                // IxlaRia loads and instantiates through these delegates, so its assets use the
                // game's loader, cache and sound hooks.
                IxlaRia.ResourceLoaderDelegates resourceLoaderDelegates = new IxlaRia.ResourceLoaderDelegates
                {
                    loader = LoadResource,
                    asyncLoader = LoadResourceAsync,
                    instantiator = InstantiatePrefab
                };
                IxlaRiaInterface.DispatchSignalWithValue<IxlaRia.SetupResourceLoaderSignal, IxlaRia.ResourceLoaderDelegates>(resourceLoaderDelegates);
            }
        }

        /// <summary>
        /// Whatever the loader returns for a path is stored, null included, and a cached key is
        /// returned without reloading. So this method loads each path at most once; for example, a
        /// path that returns null is never loaded again.
        /// </summary>
        private UnityEngine.Object LoadResource(string path)
        {
            if (LocalResourceCache.ContainsKey(path))
                return LocalResourceCache[path];
            LocalResourceCache[path] = ResourceLoader.LoadResource<UnityEngine.Object>(path);
            
            return LocalResourceCache[path];
        }
        
        /// <summary>
        /// A cache hit calls back at once, before this method returns. A miss calls back when the
        /// loader finishes. Two requests for the same uncached path each start a load, and the
        /// later completion overwrites the cache entry.
        /// </summary>
        private void LoadResourceAsync(string path, System.Action<UnityEngine.Object> onResourceReady)
        {
            if (LocalResourceCache.ContainsKey(path))
            {
                onResourceReady(LocalResourceCache[path]);
                return;
            }
            ResourceLoader.LoadResourceAsync<UnityEngine.Object>(path, gobj => HandleLoadResourceAsyncFinished(path, gobj, onResourceReady));
        }

        /// <summary>
        /// The cache is written before the callback runs, so a callback that asks for the same path
        /// again gets an immediate cache hit.
        /// </summary>
        private void HandleLoadResourceAsyncFinished(string path, UnityEngine.Object gObj, System.Action<UnityEngine.Object> onComplete)
        {
            LocalResourceCache[path] = gObj;
            onComplete(gObj);
        }

        /// <summary>
        /// Each object IxlaRia instantiates gets GUI sound handlers across its whole hierarchy. The
        /// handlers are keyed by the template's name, not by the new instance's name.
        /// </summary>
        private GameObject InstantiatePrefab(GameObject templategameobject)
        {
            GameObject gameObject = GameObjectInstantiator.InstantiatePrefabWithoutContextAdd(templategameobject);
            AutoGUISoundEventGenerator.AddHandlersForGameObjectsInHeirarchy(gameObject, templategameobject.name);
            return gameObject;
        }

        private void HandleScreenViewLoaded(IxlaRia.ScreenView screenView)
        {
            // Example: a screen object named "FriendsScreen(Clone)" gives
            // "Play_ScreenLoaded_FriendsScreen(Clone)", then "Play_ScreenLoaded_FriendsScreen"
            // after the replace, and that string then goes to the sanitizer.
            string soundEventName = string.Format("Play_ScreenLoaded_{0}", screenView.gameObject.name);

            // sometimes the name has " (Clone)" appended to it
            soundEventName = soundEventName.Replace("(Clone)", string.Empty);

            // run it through the global sanitizer
            soundEventName = AudioEventNameSanitizer.Sanitize(soundEventName);

            GenericSoundData soundData = new GenericSoundData(soundEventName);
            SoundSignal.Dispatch(soundData);
        }

        private void SetupLocalizer()
        {
            if (IxlaRiaInterface != null)
            {
                // IxlaRia text and dates go through the game's localisation, so they follow the
                // game's language and date format.
                IxlaRia.LocalizerDelegates localizerDelegates = new IxlaRia.LocalizerDelegates
                {
                    hasLocalization = HasLoclizationKey,
                    getLocalizedString = GetLocalizedString,
                    getLocalizedDate = GetLocalizedDate
                };
                IxlaRiaInterface.DispatchSignalWithValue<IxlaRia.SetupLocalizerSignal, IxlaRia.LocalizerDelegates>(localizerDelegates);
            }
        }

        /// <summary>
        /// Lets IxlaRia ask whether a key exists before translating it, answered by the game's
        /// LocalizationMapper.
        /// </summary>
        private bool HasLoclizationKey(string key)
        {
            return LocalizationMapper.HasKey(key);
        }

        private string GetLocalizedString(string key)
        {
            return LocalizationMapper.TranslateString(key);
        }

        /// <summary>
        /// Passes IxlaRia's format specifier unchanged to the game's StringFormatter, so the
        /// specifier has to be one the formatter accepts.
        /// </summary>
        private string GetLocalizedDate(System.DateTime dateTime, string formatSpecifier)
        {
            return this.StringFormatter.FormatDate(dateTime, formatSpecifier);
        }

        public void InitiateSocialComponents()
        {
            if (IxlaRiaInterface != null)
            {
                // The kill switch is read here, at setup time. IxlaRia gets either the disabled or
                // the full set of components, never both.
                if (IsKillSwitched())
                {
                    Debug.Log("Social is kill switched : Initializing Diabled Setup.");
                    IxlaRiaInterface.DispatchSignal<IxlaRia.SetupIxlaRiaDisabledSocialComponentsSignal>();
                }
                else
                {
                    IxlaRiaInterface.DispatchSignal<IxlaRia.SetupIxlaRiaSocialComponentsSignal>();
                }
            }
        }

        /// <summary>
        /// When kill-switched, the name counts as already set, while GetPersonaNameSetByUser
        /// returns an empty string. Callers therefore get a "set" answer together with an empty
        /// name.
        /// </summary>
        public bool HasPersonaNameBeenSetByUser()
        {
            if (IsKillSwitched())
            {
                return true;
            }

            // Needs IxlaRiaInterface to exist when social is active.
            return IxlaRiaInterface.HasPersonaNameBeenSet();
        }

        /// <summary>
        /// Needs IxlaRiaInterface to exist when social is active; only the kill-switch path avoids
        /// reading it.
        /// </summary>
        public string GetPersonaNameSetByUser()
        {
            if (IsKillSwitched())
            {
                return string.Empty;
            }

            return IxlaRiaInterface.GetPersonaName();
        }

        public void CoppaAgeEnteredForEditor(int age)
        {
        }

        public void CoppaAgeEntered()
        {
            if (IxlaRiaInterface != null)
            {
                IxlaRiaInterface.DispatchSignal<IxlaRia.AgeGateSelectionCompleteSignal>();
            }
        }

        /// <summary>
        /// Returns without calling the action when kill-switched, and a missing interface only logs
        /// an error. In both cases a caller waiting on the action gets no call. Otherwise the
        /// UsernamePrompt funnel event is recorded before the name screen is requested.
        /// </summary>
        public virtual void ShowPersonaNameSelector(System.Action personaNameSetSuccessAction)
        {
            if (this.IsKillSwitched())
            {
                return;
            }

            ChannelLogger.LogVerbose("SOCIAL", "Show Persona Name Selector");
            if (IxlaRiaInterface != null)
            {
                FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionThree.UsernamePrompt);

                PersonaNameSetSuccessAction = personaNameSetSuccessAction;
                IxlaRia.ShowNameEntryScreenResponse nameEntryScreenResponse = new IxlaRia.ShowNameEntryScreenResponse
                {
                    NameSelectedAction = PersonaNameSelectorResponse
                };
                IxlaRiaInterface.DispatchSignalWithValue<IxlaRia.ShowNameEntryScreenSignal, IxlaRia.ShowNameEntryScreenResponse>(nameEntryScreenResponse);
            }
            else
            {
                ChannelLogger.LogError("SOCIAL", "Unable to show name selector. IxlaRiaInterface is null.");
            }
        }

        /// <summary>
        /// Records the UsernameInput funnel event with the stored attempt counter, then runs the
        /// action that ShowPersonaNameSelector saved. There is no null check, so the action must
        /// have been set.
        /// </summary>
        private void PersonaNameSelectorResponse(int failureCount)
        {
            FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionThree.UsernameInput, PersonaNameSelectorAttemptsForSuccess);
            PersonaNameSetSuccessAction.Invoke();
        }

        public void ShowSocialButton()
        {
            if (IxlaRiaInterface != null)
            {
                IxlaRiaInterface.DispatchSignal<IxlaRia.ShowSocialButtonSignal>();
            }
        }

        public void HideSocialButton()
        {
            if (IxlaRiaInterface != null)
            {
                IxlaRiaInterface.DispatchSignal<IxlaRia.HideSocialButtonSignal>();
            }
        }

        /// <summary>
        /// The status is stored only after both checks pass, so GetPresenceStatusKey returns the
        /// last status actually sent, not the last one requested.
        /// </summary>
        public void SetPresenceStatus(string status)
        {
            if (this.IsKillSwitched())
            {
                return;
            }

            if (IxlaRiaInterface == null)
            {
                ChannelLogger.LogWarning("SOCIAL", "SetPresenceStatus failed as IxlaRiaInterface is null.");
                return;
            }

            LastSetPresenceStatus = status;
            IxlaRiaInterface.DispatchSignalWithValue<IxlaRia.BroadcastPlayerPresenceStatusSignal, string>(status);
        }

        public string GetPresenceStatusKey()
        {
            return LastSetPresenceStatus;
        }

        /// <summary>
        /// Passes the presence definition straight to IxlaRia; when IxlaRia is not loaded, the call
        /// only logs a warning.
        /// </summary>
        public void PresenceAddCustomDefinition(IxlaRia.UserPresence presence)
        {
            if (IxlaRiaInterface == null)
            {
                ChannelLogger.LogWarning("SOCIAL", "PresenceAddCustomDefinition failed as IxlaRiaInterface is null.");
                return;
            }
            IxlaRiaInterface.PresenceAddCustomDefinition(presence);
        }

        public void CheckNetworkConnectivity(System.Action onConnected, System.Action onNotConnected)
        {
            if (IxlaRiaInterface != null)
            {
                // IxlaRia calls back one of the two actions. If IxlaRia is not loaded, neither
                // action is ever called.
                IxlaRia.CheckNetworkConnectivityResponse response = new IxlaRia.CheckNetworkConnectivityResponse
                {
                    NetworkConnectedAction = onConnected,
                    NetworkNotConnectedAction = onNotConnected
                };

                IxlaRiaInterface.DispatchSignalWithValue<IxlaRia.CheckNetworkConnectivitySignal, IxlaRia.CheckNetworkConnectivityResponse>(response);
            }
        }

        /// <summary>
        /// The three friend-list methods only dispatch IxlaRia signals when it is loaded; showing,
        /// hiding and toggling all happen inside IxlaRia.
        /// </summary>
        public void ShowFriendsList()
        {
            if (IxlaRiaInterface != null)
            {
                IxlaRiaInterface.DispatchSignal<IxlaRia.FriendScreenShowSignal>();
            }
        }

        public void HideFriendsList()
        {
            if (IxlaRiaInterface != null)
            {
                IxlaRiaInterface.DispatchSignal<IxlaRia.FriendScreenHideSignal>();
            }
        }

        public void ToggleFriendsList()
        {
            if (IxlaRiaInterface != null)
            {
                IxlaRiaInterface.DispatchSignal<IxlaRia.FriendScreenToggleSignal>();
            }
        }

        public List<FriendRecord> GetFriends()
        {
            // Needs IxlaRiaInterface to exist; there is no null check here.
            return IxlaRiaInterface.GetFriends();
        }

        /// <summary>
        /// Skips null records and records with an empty PersonaId, keeping the order of the rest.
        /// For example, [A with "p1", null, B with ""] gives ["p1"]. It needs IxlaRiaInterface to
        /// exist, through GetFriends.
        /// </summary>
        public List<string> GetFriendsPersionaIds()
        {
            List<FriendRecord> friends = this.GetFriends();
            List<string> friendsPersonaIds = new List<string>();
            for (int index = 0; index < friends.Count; index++)
            {
                FriendRecord friend = friends[index];
                if (friend == null || string.IsNullOrEmpty(friend.PersonaId))
                {
                    continue;
                }

                friendsPersonaIds.Add(friend.PersonaId);
            }

            return friendsPersonaIds;
        }

        /// <summary>
        /// Subscribes DoFilterIncomingFriendRecord to IxlaRia's friend-added signal, so each new
        /// friend's display name is cleaned as it arrives. It reads IxlaRiaInterface without a null
        /// check.
        /// </summary>
        public void AddFriendRecordFilters()
        {
            Signal<FriendRecord> friendAddedSignal = IxlaRiaInterface.GetFriendAddedSignal();
            if (friendAddedSignal != null)
            {
                friendAddedSignal.AddListener(DoFilterIncomingFriendRecord);
            }

            friendAddedSignal = IxlaRiaInterface.GetFriendAddedSignal();
            if (friendAddedSignal != null)
            {
                friendAddedSignal.AddListener(DoFilterIncomingFriendRecord);
            }
        }

        /// <summary>
        /// Anonymous friends are checked with the player-name validator and all others with the
        /// Facebook-name validator. Each character the validator rejects becomes '?', so the length
        /// stays the same; for example, with a validator that rejects '!', "Ann!" becomes "Ann?".
        /// The record is changed in place, so later readers see the new name. DisplayName must not
        /// be null.
        /// </summary>
        private void DoFilterIncomingFriendRecord(FriendRecord friendRecord)
        {
            IxlaRia.NameValidatorService nameValidatorService;
            if (friendRecord.IsAnonymousFriend)
            {
                nameValidatorService = IxlaRiaInterface.GetInstance<IxlaRia.PlayerNameValidatorService>();
            }
            else
            {
                nameValidatorService = IxlaRiaInterface.GetInstance<IxlaRia.FacebookNameValidatorService>();
            }

            char[] displayNameChars = friendRecord.DisplayName.ToCharArray();
            for (int charIndex = 0; charIndex < displayNameChars.Length; charIndex++)
            {
                if (!nameValidatorService.IsCharacterValid(displayNameChars[charIndex]))
                {
                    displayNameChars[charIndex] = '?';
                }
            }
            friendRecord.DisplayName = new string(displayNameChars);
        }

        /// <summary>
        /// The flag tells IxlaRia whether the screen was opened from the returning-player screen;
        /// it defaults to false.
        /// </summary>
        public void ShowIdentitySettingsScreen(bool isComingFromReturningPlayerScreen=false)
        {
            if (IxlaRiaInterface != null)
            {
                IxlaRiaInterface.DispatchSignalWithValue<IxlaRia.ShowIdentitySettingsScreenSignal, bool>(isComingFromReturningPlayerScreen);
            }
        }

        /// <summary>
        /// The Google methods that follow only dispatch IxlaRia signals and return. Any result
        /// comes back through IxlaRia signals, such as the one
        /// AddWasPersonaAuthenticatedByGoogleListener subscribes to.
        /// </summary>
        public void GoogleSignIn()
        {
            if (IxlaRiaInterface != null)
            {
                IxlaRiaInterface.DispatchSignal<IxlaRia.GoogleSignInSignal>();
            }
        }

        public void GoogleSignOut()
        {
            if (IxlaRiaInterface != null)
            {
                IxlaRiaInterface.DispatchSignal<IxlaRia.GoogleSignOutSignal>();
            }
        }

        public void GoogleUnlockAchievement(string achievementId)
        {
            if (IxlaRiaInterface != null)
            {
                IxlaRiaInterface.DispatchSignalWithValue<IxlaRia.GoogleUnlockAchievementSignal, string>(achievementId);
            }
        }

        public void GoogleIncrementAchievement(string achievementId, int incrementValue)
        {
            if (IxlaRiaInterface != null)
            {
                // Sends the achievement ID and the increment to IxlaRia unchanged, as two signal
                // values.
                IxlaRiaInterface.DispatchSignalWithValues<IxlaRia.GoogleIncrementAchievementSignal, string, int>(achievementId, incrementValue);
            }
        }

        public void CheckIfAuthenticatedByGoogle()
        {
            if (IxlaRiaInterface != null)
            {
                IxlaRiaInterface.DispatchSignal<IxlaRia.CheckIfAuthenticatedByGoogleSignal>();
            }
        }

        /// <summary>
        /// Reads IxlaRiaInterface without a null check; the check covers only a missing signal. The
        /// caller's delegate stays subscribed until it is removed with the same delegate, and the
        /// answers it gets do not update WasAuthenticatedByGoogle.
        /// </summary>
        public void AddWasPersonaAuthenticatedByGoogleListener(System.Action<bool> wasAuthenticatedByGoogleListener)
        {
            IxlaRia.GetPersonaWasAuthenticatedByGoogleSignal signal = IxlaRiaInterface.GetSignalWithParam<IxlaRia.GetPersonaWasAuthenticatedByGoogleSignal, bool>();
            if (signal != null)
            {
                signal.AddListener(wasAuthenticatedByGoogleListener);
            }
        }

        public void RemoveWasPersonaAuthenticatedByGoogleListener(System.Action<bool> wasAuthenticatedByGoogleListener)
        {
            IxlaRia.GetPersonaWasAuthenticatedByGoogleSignal signal = IxlaRiaInterface.GetSignalWithParam<IxlaRia.GetPersonaWasAuthenticatedByGoogleSignal, bool>();
            if (signal != null)
            {
                signal.RemoveListener(wasAuthenticatedByGoogleListener);
            }
        }

        /// <summary>
        /// Null listeners and missing signals are skipped one by one, so a caller can subscribe to
        /// success only or to cancel only. Removal needs the same delegate instances.
        /// </summary>
        public void AddGameCenterLoginListeners(System.Action gameCenterLoggedInListener, System.Action gameCenterLoginCancelListener)
        {
            if (IxlaRiaInterface != null)
            {
                IxlaRia.OnGameCenterLoginSuccededSignal loginSucceededSignal = IxlaRiaInterface.GetSignal<IxlaRia.OnGameCenterLoginSuccededSignal>();
                if (gameCenterLoggedInListener != null && loginSucceededSignal != null)
                {
                    loginSucceededSignal.AddListener(gameCenterLoggedInListener);
                }

                IxlaRia.OnGameCenterLoginCancelledSignal loginCancelledSignal = IxlaRiaInterface.GetSignal<IxlaRia.OnGameCenterLoginCancelledSignal>();
                if (gameCenterLoginCancelListener != null && loginCancelledSignal != null)
                {
                    loginCancelledSignal.AddListener(gameCenterLoginCancelListener);
                }
            }
        }

        public void RemoveGameCenterLoginListeners(System.Action gameCenterLoggedInListener, System.Action gameCenterLoginCancelListener)
        {
            if (IxlaRiaInterface != null)
            {
                IxlaRia.OnGameCenterLoginSuccededSignal loginSucceededSignal = IxlaRiaInterface.GetSignal<IxlaRia.OnGameCenterLoginSuccededSignal>();
                if (gameCenterLoggedInListener != null && loginSucceededSignal != null)
                {
                    loginSucceededSignal.RemoveListener(gameCenterLoggedInListener);
                }

                IxlaRia.OnGameCenterLoginCancelledSignal loginCancelledSignal = IxlaRiaInterface.GetSignal<IxlaRia.OnGameCenterLoginCancelledSignal>();
                if (gameCenterLoginCancelListener != null && loginCancelledSignal != null)
                {
                    loginCancelledSignal.RemoveListener(gameCenterLoginCancelListener);
                }
            }
        }

        /// <summary>
        /// Reads IxlaRiaInterface without a null check. OnWasPersonaAuthenticatedByGameCenter
        /// removes this subscription again after its first answer.
        /// </summary>
        public void AddWasPersonaAuthenticatedByGameCenterListener()
        {
            IxlaRia.GetPersonaWasAuthenticatedByGameCenterSignal signal = IxlaRiaInterface.GetSignalWithParam<IxlaRia.GetPersonaWasAuthenticatedByGameCenterSignal, bool>();
            if (signal != null)
            {
                signal.AddListener(OnWasPersonaAuthenticatedByGameCenter);
            }
        }

        public void RemoveWasPersonaAuthenticatedByGameCenterListener()
        {
            IxlaRia.GetPersonaWasAuthenticatedByGameCenterSignal signal = IxlaRiaInterface.GetSignalWithParam<IxlaRia.GetPersonaWasAuthenticatedByGameCenterSignal, bool>();
            if (signal != null)
            {
                signal.RemoveListener(OnWasPersonaAuthenticatedByGameCenter);
            }
        }

        /// <summary>
        /// Stores the answer and then unsubscribes, so only the first result after each
        /// subscription is recorded.
        /// </summary>
        private void OnWasPersonaAuthenticatedByGameCenter(bool wasAuthenticated)
        {
            WasAuthenticatedByGameCenter = wasAuthenticated;
            RemoveWasPersonaAuthenticatedByGameCenterListener();
        }

        /// <summary>
        /// Both listeners are attached before the login signal is dispatched, so a result that
        /// IxlaRia reports during the dispatch is still caught. Each listener detaches itself after
        /// its first call.
        /// </summary>
        public void StartGameCenterLoginFlow()
        {
            if (IxlaRiaInterface != null)
            {
                AddHasIdentityConflictListener();
                AddWasPersonaAuthenticatedByGameCenterListener();
                IxlaRiaInterface.DispatchSignal<IxlaRia.LoginToGameCenterSignal>();
            }
        }

        /// <summary>
        /// Adds the caller's delegate to the same conflict signal this class uses internally. There
        /// is no null check on the interface or on the delegate.
        /// </summary>
        public void AddIdentityConflictListener(System.Action<bool> identityConflictListener)
        {
            IxlaRia.HasIdentityConflictSignal signal = IxlaRiaInterface.GetSignalWithParam<IxlaRia.HasIdentityConflictSignal, bool>();
            signal.AddListener(identityConflictListener);
        }

        public void RemoveIdentityConflictListener(System.Action<bool> identityConflictListener)
        {
            IxlaRia.HasIdentityConflictSignal signal = IxlaRiaInterface.GetSignalWithParam<IxlaRia.HasIdentityConflictSignal, bool>();
            signal.RemoveListener(identityConflictListener);
        }

        /// <summary>
        /// A null listener or a missing signal makes the call do nothing. The interface itself must
        /// exist.
        /// </summary>
        public void AddIdentityConflictScreenBlockingDialogDismissedListener(System.Action<bool> identityConflictScreenDismissedListener)
        {
            IxlaRia.IdentityConflictScreenBlockingDialogDismissedSignal signal = IxlaRiaInterface.GetSignalWithParam<IxlaRia.IdentityConflictScreenBlockingDialogDismissedSignal, bool>();
            if (identityConflictScreenDismissedListener != null && signal != null)
            {
                signal.AddListener(identityConflictScreenDismissedListener);
            }
        }

        public void RemoveIdentityConflictScreenBlockingDialogDismissedListener(System.Action<bool> identityConflictScreenDismissedListener)
        {
            IxlaRia.IdentityConflictScreenBlockingDialogDismissedSignal signal = IxlaRiaInterface.GetSignalWithParam<IxlaRia.IdentityConflictScreenBlockingDialogDismissedSignal, bool>();
            if (identityConflictScreenDismissedListener != null && signal != null)
            {
                signal.RemoveListener(identityConflictScreenDismissedListener);
            }
        }

        /// <summary>
        /// Dispatches only when IxlaRia is loaded. The conflict screen and its choices are handled
        /// inside IxlaRia, which reports back through the conflict-resolved handlers.
        /// </summary>
        public void ShowGameCenterPersonaConflictScreen()
        {
            if (IxlaRiaInterface != null)
            {
                IxlaRiaInterface.DispatchSignal<IxlaRia.ReconcilePersonaConflictDueToGameCenterSignal>();
            }
        }

        public void GoogleShowAchievementsMenu()
        {
            if (IxlaRiaInterface != null)
            {
                IxlaRiaInterface.DispatchSignal<IxlaRia.GoogleShowAchievementsScreenSignal>();
            }
        }

        /// <summary>
        /// Dispatches the chosen authenticator type first, then the LaunchedExternalAuthenticator
        /// status.
        /// </summary>
        private void OnStartedLoginToSecondaryAuthenticator(string authenticatorType)
        {
            SocialAccountSelectionSignal.Dispatch(authenticatorType);
            SocialLoginStatusChangedSignal.Dispatch(SocialLoginStatus.LaunchedExternalAuthenticator);
        }

        private void OnLoginToSecondaryAuthenticatorFailed()
        {
            SocialLoginStatusChangedSignal.Dispatch(SocialLoginStatus.ExternalAuthenticatorFailedOrClosed);
        }

        private void OnLoginToSecondaryAuthenticatorSuccessful()
        {
            SocialLoginStatusChangedSignal.Dispatch(SocialLoginStatus.UserLoggedInPotentialConflicts);
        }

        /// <summary>
        /// Each resolution path reports the same outcome on two signals, reconciliation and login
        /// status, so listeners of either signal see it.
        /// </summary>
        private void OnConflictResolvedWithIdentityChange()
        {
            SocialIdentityReconciliationSignal.Dispatch(SocialIdentityReconciliationStatus.ConflictResolvedRestartNeeded);
            SocialLoginStatusChangedSignal.Dispatch(SocialLoginStatus.ConflictResolvedRestartNeeded);
        }

        private void OnConflictResolvedWithoutIdentityChange()
        {
            SocialIdentityReconciliationSignal.Dispatch(SocialIdentityReconciliationStatus.ConflictResolvedNoRestartNeeded);
            SocialLoginStatusChangedSignal.Dispatch(SocialLoginStatus.ConflictResolvedNoRestartNeeded);
        }

        private void OnIdentityReconciliationScreenDisplayed()
        {
            SocialLoginStatusChangedSignal.Dispatch(SocialLoginStatus.IdentityConflictResolutionScreenShown);
        }

        /// <summary>
        /// Only a false value produces a status here; a true value dispatches nothing from this
        /// handler. Either way the listener detaches itself.
        /// </summary>
        private void OnHasIdentityConflict(bool hasConflict)
        {
            if(!hasConflict)
            {
                SocialLoginStatusChangedSignal.Dispatch(SocialLoginStatus.UserLoggedInNoConflictsFound);
            }

            RemoveHasIdentityConflictListener();
        }

        /// <summary>
        /// Needs IxlaRiaInterface to exist; there is no null check.
        /// </summary>
        public bool IsLoggedInToSecondaryAuthenticator()
        {
            return IxlaRiaInterface.IsLoggedInToSecondaryAuthenticator();
        }

        #region CHEATS
        /// <summary>
        /// Resets both the local attempt counter and IxlaRia's stored name. When kill-switched,
        /// neither is reset.
        /// </summary>
        public void CheatResetPersonaName()
        {
            if (IsKillSwitched())
            {
                return;
            }

            PersonaNameSelectorAttemptsForSuccess = 0;
            IxlaRiaInterface.CheatResetPersonaName();
        }

        /// <summary>
        /// Searches the AntView instance and its children for a cheat spawner and does nothing when
        /// none is found. AntViewGameObject must already have been set by Start.
        /// </summary>
        public void CheatShowMenu()
        {
            if (IsKillSwitched())
            {
                ChannelLogger.LogWarning("SOCIAL", "Cheat Menu : Disabled due to kill switch or GATS.");
                return;
            }

            Carrot.CheatMenuSpawner spawner = AntViewGameObject.GetComponentInChildren<Carrot.CheatMenuSpawner>();
            if (spawner != null)
            {
                spawner.SpawnCheatMenu();
            }
        }
        #endregion
    }
}
