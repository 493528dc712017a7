using BravoNor.Application;
using BravoNor.Utilities;
using strange.extensions.context.api;
using UnityEngine;

namespace BravoNor.Common
{
    public class ShowAssetBundleDownloadProgressCommand : TimedCommand
    {
        [Inject] public ResourceLoader Loader { private get; set; }

        [Inject(ContextKeys.CONTEXT_VIEW)] public GameObject RootView { private get; set; }

        /// <summary>
        /// Shows the download progress dialog under the context root view.
        /// </summary>
        protected override void OnExecute()
        {
            // Retain keeps the command from finishing until Release runs.
            Retain();

            GameObject assetBundleDownloadProgressPrefab = Loader.LoadResource<GameObject>("Bootstrap/AssetBundleDownloadProgress");
            GameObject assetBundleDownloadProgressDialog =  Object.Instantiate(assetBundleDownloadProgressPrefab) as GameObject;
            // Passing true keeps the dialog's world position when it is placed under the root.
            assetBundleDownloadProgressDialog.transform.SetParent(RootView.transform, true);

            // Release is scheduled through the tween factory with a delay of zero, not called
            // directly.
            TweenFactory.GetInstance().DelayedCall(0, Release);
        }
    }
}
