using BravoNor.ContentDelivery;
using strange.extensions.mediation.impl;

namespace BravoNor.Common
{
	/// <summary>
	/// Shows the dialog while bundles come from the server (not for the ones read from the app's
	/// own files), turns a failed download into the error panel and its button into a retry, and
	/// closes the dialog once all bundles are in.
	/// </summary>
	public class AssetBundlesDownloadProgressViewMediator : Mediator
	{
		[Inject] public AssetBundlesDownloadProgressView View { private get; set; }
		[Inject] public AssetBundleDownloadBeginSignal DownloadBeginSignal { private get; set; }
		[Inject] public AssetBundleDownloadFailedSignal DownloadFailedSignal { private get; set; }
		[Inject] public AssetBundleDownloadCompleteSignal DownloadCompleteSignal { private get; set; }
		[Inject] public AssetBundleDownloadDebugInfoSignal DebugInfoSignal { private get; set; }
		[Inject] public RetryAssetBundleDownloadSignal RetryAssetBundleDownloadSignal { private get; set; }

		public override void OnRegister()
		{
			DownloadBeginSignal.AddListener(HandleDownloadBegin);
			DownloadFailedSignal.AddListener(HandleDownloadFailed);
			DownloadCompleteSignal.AddListener(View.Close);
			DebugInfoSignal.AddListener(View.SetDebugInfoVisible);
			View.RetryButtonClickedSignal.AddListener(HandleRetry);
		}

		public override void OnRemove()
		{
			DownloadBeginSignal.RemoveListener(HandleDownloadBegin);
			DownloadFailedSignal.RemoveListener(HandleDownloadFailed);
			DownloadCompleteSignal.RemoveListener(View.Close);
			DebugInfoSignal.RemoveListener(View.SetDebugInfoVisible);
			View.RetryButtonClickedSignal.RemoveListener(HandleRetry);
		}

		private void HandleDownloadBegin(AssetBundleDownloadBeginArgs args)
		{
			if (!args.LoadingFromStreamingAssets)
			{
				View.ShowProgress();
			}
		}

		private void HandleDownloadFailed(AssetBundleDownloadErrorEventArgs args)
		{
			View.ShowError();
		}

		private void HandleRetry()
		{
			View.ShowProgress();
			RetryAssetBundleDownloadSignal.Dispatch();
		}
	}
}
