/*
 * Screen loader for the error box that hands its Parameters to the GenericErrorMessageBoxView on
 * each instantiated prefab.
 */
using UnityEngine;

namespace BravoNor.Common
{
    public class GenericErrorMessageBoxScreen : PrefabListLoadableScreen
    {
        public GenericErrorMessageBoxParameters Parameters;

        public GenericErrorMessageBoxScreen()
        {
        }

        protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
        {
            GenericErrorMessageBoxView view = instantiatedObject.GetComponent<GenericErrorMessageBoxView>();
            // Assumes every instantiated prefab carries a GenericErrorMessageBoxView component.
            view.Parameters = Parameters;
        }
    }
}
