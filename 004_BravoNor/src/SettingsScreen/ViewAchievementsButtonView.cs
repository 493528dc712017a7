/*
 * A button that opens the achievements UI on press. Each time it is enabled, it deactivates itself
 * if the achievement manager reports no authenticated user.
 */
using BravoNor.Common;
using BravoNor.LocalDataStore;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.SettingsScreen
{
    public class ViewAchievementsButtonView : View
    {

        [Inject]
        public AchievementManager AchievementManager { private get; set; }


        void OnEnable()
        {
            base.Start();
            
            if (!AchievementManager.VerifyUserAuthenticated())
            {
                // Once the object is inactive, OnEnable runs again only when something reactivates
                // it.
                gameObject.SetActive(false);
            }
        }
        

        public void HandleButtonPress()
        {
            AchievementManager.ShowAchievementUi();
        }
    }
}
