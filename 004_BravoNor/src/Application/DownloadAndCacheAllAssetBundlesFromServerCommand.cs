using BravoNor.Application;
using BravoNor.ContentDelivery;
using BravoNor.CopernicusEvents;
using static NimbleBridge_Network;

using BravoNor.Common;

namespace BravoNor.Application
{
    /// <summary>
    /// This command will dictate the execution of the loading of AssetBundles from the server web process.
    /// It will signal a download process begin, and when all AssetBundles have been successfully loaded, 
    /// it will signal the ending.
    /// </summary>
    public class DownloadAndCacheAllAssetBundlesFromServerCommand : DownloadAndCacheAllAssetBundlesCommand
    {
        [Inject] override public AssetBundleUriCreatorInterface UriCreator { get; set; }
        public override bool LoadingFromStreamingAssets { get { return false; } }

        [Inject] public ShowGenericMessageBoxSignal ShowGenericMessageBoxSignal { private get; set; }
        [Inject] public ScreenLoader ScreenLoader { private get; set; }
        [Inject] public NimbleNetwork NimbleNetwork { private get; set; }
        [Inject] public Utilities.LocalizationMapper LocalizationMapper { private get; set; }

        /// <summary>
        /// Starts at once when there is nothing to download or the connection is Wi-Fi.
        /// </summary>
        protected override void CheckAndStart()
        {
            //In the future we may have a smarter parameter to know how much data we are about to download, but for now, a specific size should be OK
            if (BundlesPrecacher.TotalDownloadCount > 0 && !NimbleNetwork.IsNetworkWifi())
            {
                var status = NimbleNetwork.GetNetworkStatus();
                // On cellular or an unknown network the user has to confirm first; other statuses
                // that are not Wi-Fi start without asking.
                if (status == NimbleBridge_Network_Status.STATUS_OK || status == NimbleBridge_Network_Status.STATUS_UNKNOWN)
                {
                    //In this case, we show a message box and wait for confirmation.
                    var parms = new GenericMessageBoxParameters()
                    {
                        ButtonText = LocalizationMapper.TranslateString("ASSET_BUNDLE_DOWNLOAD_CONFIRM"),
                        MessageText = LocalizationMapper.TranslateString("ASSET_BUNDLE_DOWNLOAD_WARNING"),
                        OnButtonTapped = HandleMessageBoxButtonTapped,
                        ShowBackground = false
                    };
                    ShowGenericMessageBoxSignal.Dispatch(parms);
                }
                else
                {
                    StartPrecacher();
                }
            }
            else
            {
                StartPrecacher();
            }
        }

        private void HandleMessageBoxButtonTapped()
        {
            // The message box is closed before downloading starts.
            ScreenLoader.PopScreen();
            StartPrecacher();
        }
    }
}
