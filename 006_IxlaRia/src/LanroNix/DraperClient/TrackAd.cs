using BravoNor.Multiplayer.Networking;

namespace LanroNix.DraperClient
{
	/// <summary>
	/// An ad that reports its view, click and install to the tracking addresses it came with.
	/// </summary>
	public abstract class TrackAd
	{
		protected string clickTrackUrl;
		protected string viewTrackUrl;
		public string installTrackUrl;
		protected IHttp http;

		public abstract bool IsLoaded { get; }

		public void TrackView()
		{
			Track(viewTrackUrl);
		}

		public void TrackClick()
		{
			Track(clickTrackUrl);
		}

		public void TrackInstall()
		{
			Track(installTrackUrl);
		}

		private void Track(string url)
		{
			if (http != null && !string.IsNullOrEmpty(url))
			{
				http.Get(url, (status, body) => { });
			}
		}
	}
}
