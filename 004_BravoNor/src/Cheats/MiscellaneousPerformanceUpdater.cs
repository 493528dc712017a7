/*
 * Shows the number of loaded asset bundles, sampled on each UpdateData call, and the automation
 * data's streaming-audio copy duration.
 */
using UnityEngine;
using BravoNor.AutomationServer;

namespace BravoNor.Cheats
{
	public class MiscellaneousPerformanceUpdater : PerformanceUpdater
	{
		private readonly CheatsPerformanceMetricsView View;
		private readonly BravoNor.AutomationServer.AutomationServerData AutomationData;
		private readonly BravoNor.Common.AssetBundleHeap AssetBundleHeap;

		private int NumLoadedBundles;

		public MiscellaneousPerformanceUpdater(CheatsPerformanceMetricsView view, BravoNor.AutomationServer.AutomationServerData automationData, BravoNor.Common.AssetBundleHeap assetBundleHeap)
		{
			View = view;
			AutomationData = automationData;
			AssetBundleHeap = assetBundleHeap;
		}

		public void UpdateData()
		{
			// Cached here so UpdateView only formats the count.
			NumLoadedBundles = AssetBundleHeap.GetNumLoadedBundles();
		}

		public void UpdateView()
		{
			// Read live from the automation data on every UpdateView, not sampled in UpdateData.
			View.AudioCopyFromAssetBundlesText.text = AutomationData.CopyStreamingAudioFromAssetBundleDuration.ToString();
			View.UpdateText(View.NumLoadedBundles, NumLoadedBundles.ToString());
		}
	}
}
