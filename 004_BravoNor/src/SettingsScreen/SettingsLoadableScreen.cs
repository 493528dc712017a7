/*
 * A loadable settings screen that can open on the help tab. After each prefab instance is created,
 * if it carries a SettingsScreenView and InitialTab is Help, the help tab is shown.
 */
using BravoNor.Common;
using UnityEngine;

namespace BravoNor.SettingsScreen
{

    public class SettingsLoadableScreen : PrefabListLoadableScreen
    {
        public SettingsTab InitialTab = SettingsTab.Settings;

        protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
        {
            SettingsScreenView settingsScreenView = instantiatedObject.GetComponent<SettingsScreenView>();
            // Instances without a SettingsScreenView are skipped. When InitialTab is Settings
            // nothing is called, because the view's own Awake already selects the settings tab.
            if (settingsScreenView != null && InitialTab == SettingsTab.Help)
            {
                settingsScreenView.OnHelpButtonTapped();
            }
        }
    }
}
