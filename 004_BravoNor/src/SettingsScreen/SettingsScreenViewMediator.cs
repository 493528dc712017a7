/*
 * Prepares the settings screen on register: it hides buttons during a match and fills in the
 * player id and build version. Other code can close the screen through CloseSettingsScreenSignal.
 * While the mediator is registered, touch detection on InputNotifierState is switched off; it is
 * switched back on in OnRemove, so the two must stay paired.
 */
using System;
using BravoNor.Identity;
using strange.extensions.mediation.impl;
using BravoNor.Common;
using UnityEngine;
using BravoNor.Game;
using BravoNor.LocalDataStore;
using BravoNor.Application;

namespace BravoNor.SettingsScreen
{
    public class SettingsScreenViewMediator : Mediator
    {
        [Inject]
        public GameConfig GameConfig { private get; set; }

        [Inject]
        public SettingsScreenView View { private get; set; }

        [Inject]
        public IdentityProvider IdentityProvider { private get; set; }

        [Inject]
        public CloseSettingsScreenSignal CloseSettingsScreenSignal { private get; set; }

        [Inject]
        public InputNotifierState InputNotifierState { private get; set; }

        public override void OnRegister()
        {
            View.SetForInGame(GameConfig.IsGameInProgress);
            View.SetPlayerIdText(IdentityProvider.GetIdentity());
            View.SetBuildVersionText(CurrentBundleVersion.Version);

            CloseSettingsScreenSignal.AddListener(HandleCloseScreen);

            InputNotifierState.AllowTouchDetection = false;
        }

        public override void OnRemove()
        {
            CloseSettingsScreenSignal.RemoveListener(HandleCloseScreen);

            // This restores true rather than the value held before OnRegister, so an earlier false
            // setting made elsewhere is overwritten.
            InputNotifierState.AllowTouchDetection = true;
        }

        private void HandleCloseScreen()
        {
            // Unity's overloaded equality treats a destroyed object as null, so a close signal
            // that arrives after destruction does nothing.
            if (this.gameObject == null)
            {
                return;
            }

            // Closing reuses the pop-screens button found among the screen's children, so it takes
            // the same path as a tap on that button. If no such button exists, the signal is
            // ignored.
            PopScreensButtonView buttonView = this.gameObject.GetComponentInChildren<PopScreensButtonView>();

            if (buttonView != null)
            {
                buttonView.HandleButtonPressed();
            }
        }
    }
}
