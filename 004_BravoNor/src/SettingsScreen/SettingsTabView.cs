/*
 * The settings tab view shows out-of-game options only outside a match and in-game options only
 * when conceding is allowed. It also shows or hides the account-info button. Its mediator drives
 * all three.
 */
using BravoNor.Common;
using BravoNor.LocalDataStore;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.SettingsScreen
{
    public class SettingsTabView : View
    {
        public GameObject InGameOptions;
        public GameObject OutOfGameOptions;
        public GameObject AndriodOnlyOptions;
        public AccountInfoButtonView AccountsInfoButton;

        public void SetForInGame( bool isInGame )
        {
            OutOfGameOptions.SetActive( !isInGame);
        }
 
        public void SetForConcede(bool showConcede)
        {
            InGameOptions.SetActive( showConcede );
        }

        public void SetAccountsInfoButtonVisible(bool isVisible)
        {
            AccountsInfoButton.SetButtonState(isVisible);
        }
    }
}
