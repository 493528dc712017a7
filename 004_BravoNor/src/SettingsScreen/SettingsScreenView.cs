/*
 * The root settings view switches between a settings tab and a help tab and hides selected buttons
 * during a match. It also shows the player id and the build version. The tab buttons call the
 * public tap handlers, and the mediator calls the setters.
 */
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Game;
using BravoNor.Identity;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.SettingsScreen
{
    public class SettingsScreenView : View
    {
        public TextMeshProUGUI PlayerIdText;
        public TextMeshProUGUI BuildVersionText;
        public GameObject SettingsTab;
        public GameObject HelpTab;

        public List<GameObject> NotSettingsTabButtons;

        List<GameObject> Tabs;

        protected override void Awake()
        {
            // The tab list is built in Awake from the inspector fields, so ShowOnlyTab works only
            // after Awake has run; the call that follows opens the settings tab first.
            Tabs = new List<GameObject>()
            {
                SettingsTab,
                HelpTab
            };
            OnSettingsButtonTapped();
        }

        public void OnSettingsButtonTapped()
        {
            ShowOnlyTab(SettingsTab);       
        }

        public void OnHelpButtonTapped()
        {
            ShowOnlyTab(HelpTab);
        }

        void ShowOnlyTab(GameObject activeTab)
        {
            // This activates the matching tab and deactivates every other one; an object not in
            // the list leaves both tabs hidden.
            foreach ( var tab in Tabs )
            {
                tab.SetActive( activeTab == tab );
            }
        }

        public void SetForInGame( bool isInGame )
        {
            foreach ( var button in NotSettingsTabButtons)
            {
                // These buttons are shown only outside a match; passing true hides every one of
                // them.
                button.SetActive( !isInGame);
            }
        }

        public void SetPlayerIdText(string id)
        {
            // The prefixes are fixed strings: id 42 shows as "Player ID: 42", and version 1.2
            // shows as "v 1.2".
            PlayerIdText.text = "Player ID: " + id;
        }

        public void SetBuildVersionText(string version)
        {
            BuildVersionText.text = "v " + version;
        }
    }
}
