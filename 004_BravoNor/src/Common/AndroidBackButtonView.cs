/*
 * Turns an Escape key press, which is how Unity reports the Android back button, into one back
 * action per press. Update keeps a press counter and a handled flag, so a held key acts only on
 * its first frame. It then offers the press in turn to a handler under one named scene object, to
 * SocialService, to an expanded picker on the top screen, and finally to that screen's
 * AndroidBackButtonHandler. The handler's behaviour chooses among minimizing the app, popping
 * screens or prompting to concede. OnApplicationPause clears a press left outstanding across a
 * pause.
 */
using BravoNor.Application;
using BravoNor.Game;
using BravoNor.Social;
using BravoNor.UI;
using strange.extensions.mediation.impl;
using UnityEngine;
using ScreenLoader = BravoNor.Common.ScreenLoader;

namespace BravoNor.Common
{
    public class AndroidBackButtonView : View
    {
        /// <summary>
        /// Set once a press has acted and cleared whenever no press is held, so a key held down
        /// triggers only one action.
        /// </summary>
        private bool EscapeKeyHandled = false;
        /// <summary>
        /// Incremented on key-down and decremented on key-up; a nonzero value means a press is
        /// pending.
        /// </summary>
        private int EscapeKeyDownCounter;
        private bool FirstWake = true;
        [Inject] public ScreenLoader ScreenLoader { private get; set; }
        [Inject] public ConcedForPlayerSignal ConcedeSignal { private get; set; }
        [Inject] public ShowGenericYesNoMessageBoxSignal ShowGenericYesNoMessageBoxSignal { private get; set; }
        [Inject] public MinimizeAndroidAppSignal MinimizeAndroidAppSignal { private get; set; }
        [Inject] public SocialService SocialService { private get; set; }

        public void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                EscapeKeyDownCounter++;
            }
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                EscapeKeyDownCounter--;
            }
            if (EscapeKeyDownCounter == 0 && Input.GetKey(KeyCode.Escape))
            {
                // This is bizarre. On some Android 4.1 devices, the battery-saving-down-clocking algorithms in Android trigger storms of messages that look like this:
                //  - Key down
                //  - Key down
                //  - Key up every 10ms
                // As you can tell, this does not work with my EscapeKeyDownCounter. The user is still holding down the key, so we detect that here and carry on.
                EscapeKeyHandled = false;
                return;
            }
            // With no press pending, the flag is re-armed for the next one.
            if (EscapeKeyDownCounter == 0)
            {
                EscapeKeyHandled = false;
                return;
            }
            if (EscapeKeyHandled)
            {
                // We have already handled an Escape key-down event with no key-up.
                return;
            }
            // The flag is set before any handler runs, so the rest of this press is ignored even
            // when every handler below declines it.
            EscapeKeyHandled = true;

            // A release seen without its press can push the counter below zero; this resets it to
            // no held press and takes no action, so the next press is handled.
            if (EscapeKeyDownCounter < 0)
            {
                EscapeKeyDownCounter = 0;
                EscapeKeyHandled = false;
                return;
            }
            
            // A handler under this named object takes priority over both the social service and
            // the screen stack.
            if (HandleSpecificObject("Draper Client"))
            {
                return ;
            }

            // SocialService gets the press next, and returning true means it consumed it.
            if (SocialService.HandleAndroidBackButton())
            {
                return;
            }

            var topScreen = this.ScreenLoader.GetTopScreen();
            // With no screen on the loader, the ApplicationRoot object is used instead; if neither
            // exists, the press is dropped.
            var rootGameObject = topScreen == null ? GameObject.Find("ApplicationRoot") : topScreen.RootGameObject;
            if (rootGameObject == null)
            {
                return;
            }
            var backButtonHandler = rootGameObject.GetComponentInChildren<AndroidBackButtonHandler>();
            if (backButtonHandler == null)
            {
                // No back button present
                return;
            }

            // The expander check comes after the handler check, so an open picker is collapsed
            // only on roots that have a back-button handler. Collapsing it takes the place of the
            // handler's behaviour.
            if (HandleExpanderView(rootGameObject))
            {
                return;
            }

            HandleBackButtonHandler(rootGameObject, backButtonHandler);
        }

        private bool HandleSpecificObject(string objName)
        {
            var obj = GameObject.Find(objName);
            if (obj != null)
            {
                AndroidBackButtonHandler backButtonHandler = obj.GetComponentInChildren<AndroidBackButtonHandler>();
                if (backButtonHandler != null)
                {
                    HandleBackButtonHandler(obj, backButtonHandler);
                    return true;
                }
            }
            return false;
        }

        private void HandleBackButtonHandler(GameObject root, AndroidBackButtonHandler bbHandler)
        {
            // The handler's own event fires first for every behaviour, including values with no
            // case below.
            bbHandler.OnBackButtonPressed.Invoke();
            switch (bbHandler.BackButtonBehaviour)
            {
                case BackButtonBehaviour.MinimizeApp:
                    MinimizeApp();
                    break;
                // ClosePopUp and GoToPreviousScreen both pop the top screen; PopToScreenName pops
                // down to the screen the handler names.
                case BackButtonBehaviour.ClosePopUp:
                    ScreenLoader.PopScreen();
                    break;
                case BackButtonBehaviour.GoToPreviousScreen:
                    ScreenLoader.PopScreen();
                    break;
                case BackButtonBehaviour.PromptDeleteDialog:
                    PromptDeleteDialog(root);
                    break;
                case BackButtonBehaviour.PopToScreenName:
                    ScreenLoader.PopToScreen(bbHandler.ScreenName);
                    break;
                case BackButtonBehaviour.ConcedeGame:
                    PromptConcedeDialog();
                    break;
            }
        }

        /// <summary>
        /// Only a resume matters. A resume with exactly one press outstanding is treated as a
        /// key-down whose key-up was missed and clears it, while larger counts are left alone.
        /// </summary>
        public void OnApplicationPause(bool pause)
        {
            if (pause)
            {
                // App is going to sleep
                return;
            }

            if (FirstWake)
            {
                // This prevents a starting up app treating "Launched" as the home button
                FirstWake = false;
                return;
            }

            if (EscapeKeyDownCounter == 1)
            {
                // Consume "Home" button. NOTE: this doesn't work on all Android configurations so we use it as a safe fallback only if we're sure.
                EscapeKeyDownCounter--; 
            }
        }

        private void MinimizeApp()
        {
            MinimizeAndroidAppSignal.Dispatch();
        }

        private void PromptDeleteDialog(GameObject rootGameObject)
        {
        }

        /// <summary>
        /// Needs ApplicationRoot and a ShowSettingsButtonView under it; if either is missing, back
        /// does nothing here. GetCanConcede picks between a concede confirmation, whose yes
        /// dispatches ConcedeSignal, and an exit confirmation, whose yes minimizes the app.
        /// </summary>
        private void PromptConcedeDialog()
        {
            GameObject rootGameObject = GameObject.Find("ApplicationRoot");
            if (rootGameObject == null)
            {
                return;
            }
            var settingsButtonView = rootGameObject.GetComponentInChildren<SettingsScreen.ShowSettingsButtonView>();
            if (settingsButtonView == null)
            {
                return;
            }

            GenericYesNoMessageBoxParameters yesNoMsgBoxParams;
            if (settingsButtonView.GetCanConcede())
            {
                yesNoMsgBoxParams = new GenericYesNoMessageBoxParameters()
                {
                    MessageText = "CONCEDE_CONFIRM_MESSAGE",
                    YesButtonText = "BUTTON_TEXT_YES",
                    NoButtonText = "BUTTON_TEXT_NO",
                    OnYesButtonTapped = HandleMessageBoxYes,
                    OnNoButtonTapped = HandleMessageBoxNo,
                    MessageBoxName = "MatchConcedeConfirmScreen"
                };
                ShowGenericYesNoMessageBoxSignal.Dispatch(yesNoMsgBoxParams);
            } else
            {
                yesNoMsgBoxParams = new GenericYesNoMessageBoxParameters()
                {
                    MessageText = "EXIT_CONFIRM_MESSAGE",
                    YesButtonText = "BUTTON_TEXT_YES",
                    NoButtonText = "BUTTON_TEXT_NO",
                    OnYesButtonTapped = MinimizeApp,
                    OnNoButtonTapped = HandleMessageBoxNo,
                    MessageBoxName = "WantToExitConfirmScreen"
                };
                ShowGenericYesNoMessageBoxSignal.Dispatch(yesNoMsgBoxParams);
            }
        }

        private void HandleMessageBoxYes()
        {
            ConcedeSignal.Dispatch();
        }

        private void HandleMessageBoxNo()
        {

        }

        private bool HandleExpanderView(GameObject rootGameObject)
        {
            // Only the first ExpandingPickerView under the root is checked. The method returns
            // true only when that picker was expanded and has now been collapsed.
            var expandingPickerView = rootGameObject.GetComponentInChildren<ExpandingPickerView>();
            if (expandingPickerView == null)
            {
                return false;
            }
            if (!expandingPickerView.GetIsExpanded())
            {
                return false;
            }
            expandingPickerView.Collapse();
            return true;
        }
    }
}
