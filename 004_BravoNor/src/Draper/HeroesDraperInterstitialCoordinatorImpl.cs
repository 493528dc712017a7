/*
 * Coordinates loading and showing of one interstitial ad through a state machine, so a show
 * request that arrives before the ad has loaded is either deferred or answered at once. Public
 * methods store their arguments in fields and fire an event. The transition's action reads those
 * fields to call the injected Draper client, and its load result comes back as a LoadSucceeded or
 * LoadFailed event. Init, run by StrangeIoC after injection, must come before every other call,
 * since they all use the machine it builds.
 */
using LanroNix.DraperClient;
using BravoNor.Application;
using BravoNor.Engine;
using BravoNor.Utilities;

namespace BravoNor.Draper
{
    public class HeroesDraperInterstitialCoordinatorImpl : HeroesDraperInterstitialCoordinator
    {
        [Inject] public HeroesDraperClient Draper { private get; set; }
        [Inject] public ChannelLogger ChannelLogger { private get; set; }

        private string LastRequestedPlacementName;
        /// <summary>
        /// Counts RequestAds calls; each load remembers its number so only the newest load's
        /// callback reaches the machine.
        /// </summary>
        private int LoadCallsMade;
        /// <summary>
        /// Completion callback from ShowIfReady; Load clears it, and RequestShow passes whatever it
        /// holds to Draper.
        /// </summary>
        private ShowCompletedDelegate InterstitialShownCallback;
        private GenericStateMachine<InterstitialCoordinatorState, InterstitialCoordinatorEvent> InterstitialStateMachine;


        [PostConstruct]
        public void Init()
        {
            InterstitialStateMachine = BuildInterstitialStateMachine();
        }

        public InterstitialCoordinatorState GetCurrentState()
        {
            return InterstitialStateMachine.CurrentState;
        }

        private GenericStateMachine<InterstitialCoordinatorState, InterstitialCoordinatorEvent> BuildInterstitialStateMachine()
        {
            var interstitialStateMachine = new GenericStateMachine<InterstitialCoordinatorState, InterstitialCoordinatorEvent>();

            // Handlers read (from state, event, to state, action). In Idle, ShowIfReady has
            // nothing to show and answers the caller at once.
            interstitialStateMachine.AddEventHandler(InterstitialCoordinatorState.Idle, InterstitialCoordinatorEvent.LoadRequested, InterstitialCoordinatorState.LoadingToWait, RequestAds);
            interstitialStateMachine.AddEventHandler(InterstitialCoordinatorState.Idle, InterstitialCoordinatorEvent.ShowIfReadyRequested, InterstitialCoordinatorState.Idle, ActAsIfShowCompletedWithoutClick);

            interstitialStateMachine.AddEventHandler(InterstitialCoordinatorState.LoadingToWait, InterstitialCoordinatorEvent.LoadSucceeded, InterstitialCoordinatorState.LoadedAndWaiting, () => { });
            interstitialStateMachine.AddEventHandler(InterstitialCoordinatorState.LoadingToWait, InterstitialCoordinatorEvent.LoadFailed, InterstitialCoordinatorState.Idle, () => { });
            // A ShowWhenReady during loading is remembered by moving to LoadingToShow, so the ad
            // is shown when the load succeeds.
            interstitialStateMachine.AddEventHandler(InterstitialCoordinatorState.LoadingToWait, InterstitialCoordinatorEvent.ShowRequested, InterstitialCoordinatorState.LoadingToShow, () => { });
            // A new Load while loading issues another request; the counter makes the earlier
            // request's callback ignored.
            interstitialStateMachine.AddEventHandler(InterstitialCoordinatorState.LoadingToWait, InterstitialCoordinatorEvent.LoadRequested, InterstitialCoordinatorState.LoadingToWait, RequestAds);
            interstitialStateMachine.AddEventHandler(InterstitialCoordinatorState.LoadingToWait, InterstitialCoordinatorEvent.ShowIfReadyRequested, InterstitialCoordinatorState.LoadingToWait, ActAsIfShowCompletedWithoutClick);

            interstitialStateMachine.AddEventHandler(InterstitialCoordinatorState.LoadingToShow, InterstitialCoordinatorEvent.LoadSucceeded, InterstitialCoordinatorState.Idle, RequestShow);
            interstitialStateMachine.AddEventHandler(InterstitialCoordinatorState.LoadingToShow, InterstitialCoordinatorEvent.LoadFailed, InterstitialCoordinatorState.Idle, () => { });
            // PreventShowing keeps the pending load but drops the intent to show; no other state
            // registers DisableRequested.
            interstitialStateMachine.AddEventHandler(InterstitialCoordinatorState.LoadingToShow, InterstitialCoordinatorEvent.DisableRequested, InterstitialCoordinatorState.LoadingToWait, () => { });
            interstitialStateMachine.AddEventHandler(InterstitialCoordinatorState.LoadingToShow, InterstitialCoordinatorEvent.LoadRequested, InterstitialCoordinatorState.LoadingToWait, RequestAds);

            interstitialStateMachine.AddEventHandler(InterstitialCoordinatorState.LoadedAndWaiting, InterstitialCoordinatorEvent.ShowRequested, InterstitialCoordinatorState.Idle, RequestShow);
            interstitialStateMachine.AddEventHandler(InterstitialCoordinatorState.LoadedAndWaiting, InterstitialCoordinatorEvent.ShowIfReadyRequested, InterstitialCoordinatorState.Idle, RequestShow);
            interstitialStateMachine.AddEventHandler(InterstitialCoordinatorState.LoadedAndWaiting, InterstitialCoordinatorEvent.LoadRequested, InterstitialCoordinatorState.LoadingToWait, RequestAds);
           
            return interstitialStateMachine;
        }

        public void Load(string placementName)
        {
            // Set before the event because RequestAds, run by the transition, reads the placement
            // name; clearing the callback stops one from an earlier ShowIfReady from being reused.
            LastRequestedPlacementName = placementName;
            InterstitialShownCallback = null;
            InterstitialStateMachine.Event(InterstitialCoordinatorEvent.LoadRequested);
        }

        private void RequestAds()
        {
            // Example: two Loads in a row get numbers 1 and 2; if load 1 answers afterwards, 1
            // differs from LoadCallsMade (2) and HandleLoadCallback drops it.
            int myLoadCallNumber = ++LoadCallsMade;
            Draper.Load(LastRequestedPlacementName, (loadSucceeded) => { HandleLoadCallback(loadSucceeded, myLoadCallNumber); });
        }

        private void HandleLoadCallback(bool loadSucceeded, int loadCallNumber)
        {
            if (loadCallNumber == LoadCallsMade)
            {
                InterstitialStateMachine.Event(loadSucceeded ? InterstitialCoordinatorEvent.LoadSucceeded : InterstitialCoordinatorEvent.LoadFailed);
            }
        }

        public void ShowWhenReady()
        {
            ChannelLogger.LogDebug("DRAPER", "ShowWhenReady called while LastRequestedPlacementName is: " + LastRequestedPlacementName);
            // Unlike ShowIfReady this stores no callback, so RequestShow passes whatever
            // InterstitialShownCallback holds, which is null right after a Load.
            InterstitialStateMachine.Event(InterstitialCoordinatorEvent.ShowRequested);
        }

        public void ShowIfReady(ShowCompletedDelegate adCompleteCallback = null)
        {
            ChannelLogger.LogDebug("DRAPER", "ShowIfReady called while LastRequestedPlacementName is: " + LastRequestedPlacementName);

            // Stored first so the action the current state chooses sees it.
            InterstitialShownCallback = adCompleteCallback;
            InterstitialStateMachine.Event(InterstitialCoordinatorEvent.ShowIfReadyRequested);
        }

        private void RequestShow()
        {
            Draper.ShowInterstitial(InterstitialShownCallback);
        }
        /// <summary>
        /// Reports false to a waiting ShowIfReady caller at once and clears the field so it fires
        /// only once; without a callback it does nothing.
        /// </summary>
        private void ActAsIfShowCompletedWithoutClick()
        {
            if (InterstitialShownCallback == null)
            {
                return;
            }
            InterstitialShownCallback(false);
            InterstitialShownCallback = null;
        }

        public void PreventShowing()
        {
            ChannelLogger.LogDebug("DRAPER", "PreventShowing called while LastRequestedPlacementName is: " + LastRequestedPlacementName);
            InterstitialStateMachine.Event(InterstitialCoordinatorEvent.DisableRequested);
        }
    }
}
