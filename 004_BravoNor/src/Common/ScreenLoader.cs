using strange.extensions.signal.impl;

namespace BravoNor.Common
{
	/// <summary>
	/// The stack of screens: overlays, replaces and pops screens, loading them async or blocking.
	/// </summary>
	public interface ScreenLoader
	{
		Signal OnTransitionCompleteSignal { get; }

		Signal OnTransitionIntroCompleteSignal { get; }

		ScreenRequest GetTopScreen();

		void DisableInteractionOnTopScreen();

		void OverlayScreenAsync(LoadableScreen loadableScreen);

		void OverlayScreenBlocking(LoadableScreen loadableScreen);

		void OverlayScreen(ScreenRequest screenRequest, ScreenLoadingStrategy strategy);

		/// <summary>
		/// Most operations come in two overloads, one taking a LoadableScreen and one taking a
		/// ScreenRequest.
		/// </summary>
		void ReplaceScreenAndMaintainAsync(LoadableScreen loadableScreen);

		void ReplaceScreenAndMaintainAsync(ScreenRequest screenRequest);

		void ReplaceScreenAsync(LoadableScreen loadableScreen);

		void ReplaceScreenAsync(ScreenRequest screenRequest);

		void PopScreenByName(string name);

		void PopScreen();

		void PopToScreen(string screenName);

		/// <summary>
		/// Returns an index rather than a screen. GetTopScreen gives the request itself.
		/// </summary>
		int GetTopLayerIndex();

		void PopToScreenThenReplaceAndMaintainAsync(string nextScreenName, LoadableScreen loadableScreen);

		void PopToScreenThenReplaceAndMaintainAsync(string nextScreenName, ScreenRequest screenToLoad);

		void PopAllAndShow(LoadableScreen screen);

		void PopAllAndShow(ScreenRequest nextScreen);
	}
}
