using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// Dialog over the init screen while content is downloaded from the server: a busy panel, and
	/// an error panel whose button asks for the download to be tried again.
	/// </summary>
	public class AssetBundlesDownloadProgressView : View
	{
		public GameObject ProgressPanel;
		public GameObject ErrorPanel;
		public GameObject DebugInfoPanel;

		public Signal RetryButtonClickedSignal = new Signal();

		public void ShowProgress()
		{
			gameObject.SetActive(true);
			SetActive(ProgressPanel, true);
			SetActive(ErrorPanel, false);
		}

		public void ShowError()
		{
			gameObject.SetActive(true);
			SetActive(ProgressPanel, false);
			SetActive(ErrorPanel, true);
		}

		public void SetDebugInfoVisible(bool visible)
		{
			SetActive(DebugInfoPanel, visible);
		}

		public void HandleRetryButtonClicked()
		{
			RetryButtonClickedSignal.Dispatch();
		}

		public void Close()
		{
			Destroy(gameObject);
		}

		private static void SetActive(GameObject panel, bool active)
		{
			if (panel != null)
			{
				panel.SetActive(active);
			}
		}
	}
}
