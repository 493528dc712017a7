/*
 * Declares strange signal types that serve as injection keys and event channels; none adds members
 * to its base. Most carry no payload, while a few carry a string, a bool or a ScreenRequest.
 */
namespace BravoNor.Common
{
    using strange.extensions.signal.impl;

    /// <summary>
    /// Carries the loaded ScreenRequest. ScreenTransition owns an instance as
    /// NextScreenLoadedSignal and dispatches it after loading, but only when the next screen is
    /// non-null.
    /// </summary>
    public class ScreenLoadedSignal : Signal<ScreenRequest>
    {
    }

    public class ShowWhateverIsAfterTheSplashScreenSignal : Signal
    {
    }
    public class ZombieHqUnlockSequenceStartSignal : Signal
    {
    }
    public class LandingScreenStoreTutorialStartSignal : Signal
    {
    }
    public class ZombieHqUnlockSequenceShownSignal : Signal
    {
    }

    public class ShowPlantHeadQuartersSignal : Signal
    {
    }
    public class ShowPlantNarrativeMomentSignal : Signal
    {
    }
    public class ShowZombieHeadQuartersSignal : Signal
    {
    }
    public class HeadQuartersViewLoadedSignal : Signal
    {
    }
    public class YouWonLostScreenDismissedSignal : Signal
    {
    }

    public class CardRewardingCompleteSignal : Signal
    {
    }

    public class PlayNextBattleSignal : Signal
    {
    }

    public class PlayPveBattleAgainSignal : Signal
    {
    }

    public class ShowDeleteTeamConfirmSignal : Signal
    {
    }


    public class ShowVersusScreenSignal : Signal
    {
    }


    public class StartVersusScreenAnimationSignal : Signal
    {
    }


    public class NodeSelectedForPlaySignal : Signal
    {
    }


    public class ShowCheatPurchaseFlowSelectorSignal : Signal<string>
    {
    }


    /// <summary>
    /// A Signal with a type argument hands that one typed value to each listener on Dispatch.
    /// </summary>
    public class TryPurchaseSignal : Signal<string>
    {
    }

    public class StarRewardsScreenVisible : Signal
    {
    }

    public class CustomDeckDeletedSignal : Signal<bool>
    {
    }

    public class ShowQuestScreenSignal : Signal {
    }
}
