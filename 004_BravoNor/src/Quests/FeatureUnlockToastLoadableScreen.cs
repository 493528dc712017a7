/*
 * Once its prefab is instantiated, this screen copies ToastMessage into the
 * FeatureUnlockToastScreenView text. It also loads the sprite named by ToastImageName from
 * Images/FeatureUnlocked.
 */
using BravoNor.Common;
using UnityEngine;

namespace BravoNor.Quests
{
    public class FeatureUnlockToastLoadableScreen : PrefabListLoadableScreen
    {
        public string ToastMessage;
        public string ToastImageName;

        protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
        {
            var featureConfirmationDialogView = instantiatedObject.GetComponent<FeatureUnlockToastScreenView>();

            // A prefab without the view component is left untouched.
            if (featureConfirmationDialogView != null)
            {
                featureConfirmationDialogView.MessageText.text = ToastMessage;
                featureConfirmationDialogView.ToastImage.sprite = Loader.LoadResource<Sprite>(string.Format("Images/FeatureUnlocked/{0}", ToastImageName));
            }
        }
    }
}
