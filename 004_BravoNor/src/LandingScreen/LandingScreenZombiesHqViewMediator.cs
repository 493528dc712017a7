/*
 * Drives the zombie HQ entry on the landing screen. At registration it sets the unlock text and
 * shows the HQ as unlocked only when it is unlocked and no unlock sequence is pending. When
 * ZombieHqUnlockSequenceStartSignal fires, it blocks input on the top HUD and the top screen and
 * then plays the sequence. When the view reports completion, it removes the HUD override and
 * dispatches ZombieHqUnlockSequenceShownSignal, which LandingScreenBinder binds to
 * ShowZombieHqUnlockNarrativeCommand.
 */
using BravoNor.Common;
using BravoNor.Quests;
using BravoNor.UI;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;

namespace BravoNor.LandingScreen
{
    public class LandingScreenZombiesHqViewMediator : Mediator
    {
        [Inject]
        public LandingScreenZombiesHqView View { private get; set; }

        [Inject]
        public ShowZombieHeadQuartersSignal ShowZombieHeadQuartersSignal { private get; set; }

        [Inject]
        public ZombieHqUnlockSequenceStartSignal ZombieHqUnlockSequenceStartSignal { private get; set; }

        [Inject]
        public ZombieHqUnlockSequenceShownSignal ZombieHqUnlockSequenceShownSignal { private get; set; }

        [Inject]
        public FeatureUnlockUtils FeatureUnlockUtils { private get; set; }

        [Inject]
        public LocalizationMapper LocalizationMapper { private get; set; }

        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public OverrideTopHudConfigSignal OverrideTopHudConfigSignal { private get; set; }

        [Inject]
        public RemoveOverrideTopHudConfigSignal RemoveOverrideTopHudConfigSignal { private get; set; }

        public override void OnRegister()
        {
            View.ButtonClickedSignal.AddListener(HandleButtonClicked);
            View.UnlockCompleteSignal.AddListener(HandleUnlockComplete);
            ZombieHqUnlockSequenceStartSignal.AddListener(StartZombieHqSequence);

            base.OnRegister();
            SetInitialState();
        }

        private void StartZombieHqSequence()
        {
            DisableInputForAnimation();
            View.ShowZombieHqUnlockSequence();
        }

        private void DisableInputForAnimation()
        {
            // Matches LandingScreenEventManager.NonInteractableTopHudConfig except that
            // InitialSettingsTab is left at its default value.
            var config = new TopHudConfig
            {
                DisallowInteraction = true,
                ShowChatIcon = true,
                ShowGemCount = true,
                ShowSilverCount = true,
                ShowQuestsMarker = true,
                ShowSettingsButton = true
            };

            OverrideTopHudConfigSignal.Dispatch(config);
            // Interaction is blocked both through the HUD override and on the top screen itself.
            ScreenLoader.DisableInteractionOnTopScreen();
        }

        private void SetInitialState()
        {
            UpdateUnlockText();

            if (IsVisiblyUnlocked())
            {
                View.ShowAsUnlocked();
            }
            else
            {
                View.ShowAsLocked();
            }
        }

        private bool IsVisiblyUnlocked()
        {
            // A pending sequence counts as locked even when the HQ is unlocked, so the HQ looks
            // locked until the sequence is started.
            return !FeatureUnlockUtils.ShouldShowZombieHqUnlockSequence() && FeatureUnlockUtils.IsZombieHqUnlocked();
        }

        private void HandleUnlockComplete()
        {
            // Pops the override pushed in DisableInputForAnimation before announcing that the
            // sequence has been shown.
            RemoveOverrideTopHudConfigSignal.Dispatch();
            ZombieHqUnlockSequenceShownSignal.Dispatch();
        }

        public override void OnRemove()
        {
            View.ButtonClickedSignal.RemoveListener(HandleButtonClicked);
            View.UnlockCompleteSignal.RemoveListener(HandleUnlockComplete);
            ZombieHqUnlockSequenceStartSignal.RemoveListener(StartZombieHqSequence);
            base.OnRemove();
        }

        private void HandleButtonClicked()
        {
            // Clicks on a locked HQ, or on one whose sequence is pending, do nothing.
            if (IsVisiblyUnlocked())
            {
                ShowZombieHeadQuartersSignal.Dispatch();
            }
        }

        private void UpdateUnlockText()
        {
            int hqUnlockCount = FeatureUnlockUtils.GetZombieHqUnlockCount();

            // A count of zero or less clears the text. A count of 5 is placed into the {0} slot of
            // the translated text.
            if (hqUnlockCount <= 0)
            {
                View.UpdateUnlockText(string.Empty);
            }
            else
            {
                string translatedString = string.Format(LocalizationMapper.TranslateString("LANDING_ZOMBIE_HQ_UNLOCK_TEXT"), hqUnlockCount);
                View.UpdateUnlockText(translatedString);
            }
        }
    }
}
