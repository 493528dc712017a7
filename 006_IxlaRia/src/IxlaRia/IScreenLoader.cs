using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;

namespace IxlaRia
{
    /// <summary>
    /// Loads the social screens from their prefabs under the root object; a screen view is kept
    /// until closed.
    /// </summary>
    public interface IScreenLoader
    {
        void SetRoot(GameObject rootGO);

        GameObject RootGameObject();

        T LoadView<T>(string fullPath, GameObject parent = null) where T : View;

        T LoadScreenView<T>(string fullPath) where T : ScreenView;

        void CloseAllScreenViews();

        bool AreScreenViewsOpen();

        List<GameObject> GetScreenGameObjects();
    }
}
