/*
 * Keeps the screen stack in a ScreenGrid and turns each push, replace or pop request into one or
 * more ScreenTransitions queued on TransitionQueue. Each public operation changes the grid at
 * once, then enqueues transitions that play later, so the grid runs ahead of what is shown.
 * Listeners attached to each transition place the loaded screen on its render layer, set the fade
 * of affected layers, update presence and forward intro and completion to the public signals.
 * Requests start by setting a busy presence override and disabling HUD input, and each
 * transition's outro clears the override.
 */
using BravoNor.AgeGate;
using BravoNor.Application;
using BravoNor.UI;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Common
{
	public class ScreenConfig
	{
		/// <summary>
		/// Static, so FadeAlpha of each new config takes whatever value it holds when that config
		/// is constructed.
		/// </summary>
		public static float DefaultFadeAlpha = 0.66f;
		public static float DarkerFadeAlpha = 0.90f;
		public float FadeAlpha = DefaultFadeAlpha;
		public TopHudConfig HudConfig;
		/// <summary>
		/// Pushed as presence after a transition's outro unless it is KeepPreviousPresence.
		/// </summary>
		public Social.HeroesPresenceKey Presence;
		public bool UseFade;
	}

	public class ScreenLoaderImpl : ScreenLoader
	{
		private readonly Signal OnTransitionCompleteSignalPrivate = new Signal();
		private readonly Signal OnTransitionIntroCompleteSignalPrivate = new Signal();
		/// <summary>
		/// The loader's own record of the stack, updated when a request arrives rather than when
		/// its transition finishes.
		/// </summary>
		private readonly ScreenGrid ScreenGrid = new ScreenGrid();
		/// <summary>
		/// One shared destroyer built with no screen, passed when the outgoing screen is to stay
		/// loaded.
		/// </summary>
		private readonly ScreenDestroyer NullDestroyer = new ScreenDestroyer();
		[Inject] public ScreenRequestFactory ScreenRequestFactory { private get; set; }
		[Inject] public ScreenTransitionFactory TransitionFactory { private get; set; }
		[Inject] public ScreenTransitionQueue TransitionQueue { private get; set; }
		[Inject] public SetFadeStateSignal SetFadeStateSignal { private get; set; }
		[Inject] public AddScreenToLayerSignal AddScreenToLayerSignal { private get; set; }
		[Inject] public ScreenLoadedSignal ScreenLoadedSignal { private get; set; }
		[Inject] public ScreenLoadingStrategyFactory ScreenLoadingStrategyFactory { private get; set; }
		[Inject] public ApplyTopHudConfigSignal ApplyTopHudConfigSignal { private get; set; }
		[Inject] public Social.SetPresenceStatusSignal SetPresenceStatusSignal { private get; set; }
		[Inject] public Social.SetPresenceOverrideSignal SetPresenceOverrideSignal { private get; set; }
		[Inject] public Social.ClearPresenceOverrideSignal ClearPresenceOverrideSignal { private get; set; }

		public Signal OnTransitionCompleteSignal
		{
			get { return OnTransitionCompleteSignalPrivate; }
		}

		public Signal OnTransitionIntroCompleteSignal
		{
			get { return OnTransitionIntroCompleteSignalPrivate; }
		}

		public ScreenRequest GetTopScreen()
		{
			return ScreenGrid.GetTopScreen();
		}

		public void DisableInteractionOnTopScreen()
		{
			ScreenRequest screen = GetTopScreen();
			// Requires a non-empty grid, since GetTopScreen returns null then.
			screen.SetIsInteractive(false);
		}

		public void OverlayScreenAsync(LoadableScreen loadableScreen)
		{
			OverlayScreen(ScreenRequestFactory.CreateScreen(loadableScreen), ScreenLoadingStrategyFactory.CreateAsyncLoader());
		}

		public void OverlayScreenBlocking(LoadableScreen loadableScreen)
		{
			OverlayScreen(ScreenRequestFactory.CreateScreen(loadableScreen), ScreenLoadingStrategyFactory.CreateBlockingLoader());
		}

		public void OverlayScreen(ScreenRequest screenRequest, ScreenLoadingStrategy strategy)
		{
			// Read before the push, because afterwards the top is the new screen.
			ScreenRequest previous = GetTopScreen();

			OnScreenTransitionRequestIncoming();

			ScreenGrid.PushToNewLayer(screenRequest);
			// Both indices are the new top layer; with one layer present the overlay goes to index
			// 1. NullDestroyer leaves the previous screen loaded on the layer below.
			EnqueueScreenPush(previous, screenRequest, strategy, NullDestroyer, GetTopLayerIndex(), GetTopLayerIndex());
		}

		private void OnScreenTransitionRequestIncoming()
		{
			SetPresenceOverrideSignal.Dispatch(Social.HeroesPresenceKey.Busy);

			// prohibit input on current screen
			DisableHudInteraction();
		}

		private void DisableHudInteraction()
		{
			ScreenRequest currentScreen = ScreenGrid.GetTopScreen();
			// Only a top screen carrying a HUD config changes the HUD; otherwise it is left as it
			// is.
			if (currentScreen != null && 
				currentScreen.Request != null &&
				currentScreen.Request.ScreenConfig != null &&
				currentScreen.Request.ScreenConfig.HudConfig != null)
			{
				TopHudConfig copy = TopHudConfig.CloneHudConfig(currentScreen.Request.ScreenConfig.HudConfig);

				copy.DisallowInteraction = true;

				ApplyTopHudConfigSignal.Dispatch(copy);
			}
		}

		private void EnqueueScreenPush(ScreenRequest previous, ScreenRequest next, ScreenLoadingStrategy strategy, ScreenDestroyer destroyer, int currentLayerIndex, int nextLayerIndex)
		{
			ScreenTransition transition = TransitionFactory.CreateTransition(previous, next, strategy, destroyer);
			// Listeners are attached before enqueueing so they exist when the queue runs the
			// transition.
			SetupListenersForPushTransition(currentLayerIndex, nextLayerIndex, transition);
			TransitionQueue.Enqueue(transition);
		}

		private void SetupListenersForPushTransition(int currentLayerIndex, int nextLayerIndex, ScreenTransition transition)
		{
			transition.OnIntroComplete.AddOnce(OnTransitionIntroCompleteSignal.Dispatch);

			// when the next screen is loaded, put it in the correct layer
			transition.NextScreenLoadedSignal.AddOnce(
				(screen) =>
				{
					// The loaded root object is placed on nextLayerIndex before ScreenLoadedSignal
					// announces the screen.
					ScreenToLayerValues screenToLayerValues = new ScreenToLayerValues();
					screenToLayerValues.Screen = screen.RootGameObject;
					screenToLayerValues.Layer = nextLayerIndex;
					AddScreenToLayerSignal.Dispatch(screenToLayerValues);
				    ScreenLoadedSignal.Dispatch(screen);
				});

			transition.OnOutroComplete.AddOnce(
				() =>
				{
					// The fade is set on currentLayerIndex, which for ReplaceScreenAsync is the
					// index from before the pop, and stays on only when the next screen has
					// HasFade.
					bool shouldMaintainFade = transition.NextScreen != null && transition.NextScreen.HasFade;
					FadeStateValues fadeStateForNextScreen = CreateFadeStateChange(currentLayerIndex, transition.NextScreen, shouldMaintainFade);
					SetFadeStateSignal.Dispatch(fadeStateForNextScreen);
				    SetPresenceFromTransition(transition);
                    ClearPresenceOverrideSignal.Dispatch();
				});

			transition.OnComplete.AddOnce(OnTransitionCompleteSignal.Dispatch);
		}

		public void ReplaceScreenAndMaintainAsync(LoadableScreen loadableScreen)
		{
			ReplaceScreenAndMaintainAsync(ScreenRequestFactory.CreateScreen(loadableScreen));
		}

		public void ReplaceScreenAndMaintainAsync(ScreenRequest screenRequest)
		{
			OnScreenTransitionRequestIncoming();
			ScreenRequest current = ScreenGrid.GetTopScreen();
			// The current screen stays in the grid beneath the new one, yet a destroyer for it is
			// passed when it is loaded (NeedsToLoad false).
			ScreenGrid.PushToTopLayer(screenRequest);
			ScreenLoadingStrategy strategy = ScreenLoadingStrategyFactory.CreateAsyncLoader();
			ScreenDestroyer destroyer = CreateScreenDestroyer(current);
			EnqueueScreenPush(current, screenRequest, strategy, destroyer, GetTopLayerIndex(), GetTopLayerIndex());
		}

		public void ReplaceScreenAsync(LoadableScreen loadableScreen)
		{
			ReplaceScreenAsync(ScreenRequestFactory.CreateScreen(loadableScreen));
		}

		public void ReplaceScreenAsync(ScreenRequest screenRequest)
		{
			OnScreenTransitionRequestIncoming();
			ScreenRequest current = ScreenGrid.GetTopScreen();
			// Taken before the pop, because removing a layer lowers the top index.
			int oldLayerIndex = GetTopLayerIndex();
			ScreenPopResult popResult = ScreenGrid.PopTopScreen();

			// If the popped screen was alone on its layer, a new layer takes its place; else the
			// replacement joins the remaining screens. Example: [[A],[B]] replacing B with C gives
			// [[A],[C]] at index 1; [[A,B]] gives [[A,C]] at index 0.
			if (popResult.WasLayerRemoved)
			{
				ScreenGrid.PushToNewLayer(screenRequest);
			}
			else
			{
				ScreenGrid.PushToTopLayer(screenRequest);
			}

			int newLayerIndex = GetTopLayerIndex();
			ScreenLoadingStrategy strategy = ScreenLoadingStrategyFactory.CreateAsyncLoader();
			ScreenDestroyer destroyer = CreateScreenDestroyer(current);
			EnqueueScreenPush(current, screenRequest, strategy, destroyer, oldLayerIndex, newLayerIndex);
		}

		public void PopScreenByName(string name)
		{
			// The top screen must exist; a top match goes through PopScreen for its index and
			// loading handling.
			if (GetTopScreen().Name == name)
			{
				PopScreen();
				return;
			}

			ScreenPopResult popResult = ScreenGrid.PopScreenByName(name);

			if (popResult.PoppedScreen == null)
			{
				return;
			}

			// A screen that sat under another on its layer was never visible, so only the grid
			// changes and no transition is queued.
			if (popResult.WasRemovedScreenHidden)
			{
				return;
			}

			OnScreenTransitionRequestIncoming();
			ScreenLoadingStrategy strategy = FindScreenLoadingStrategyForPop(popResult);

			// When the layer emptied, the screen leaves with no next screen and the layers above
			// have moved down one index, so CompactLayers moves their screens. Otherwise the
			// layer's new last screen is shown.
			if (popResult.WasLayerRemoved)
			{
				EnqueuePopTransition(popResult.PoppedScreen, null, strategy, popResult.LayerIndex, popResult.LayerIndex);
				CompactLayers(popResult, strategy);
			}
			else
			{
				ScreenRequest targetScreen = ScreenGrid.GetVisibleScreenOnLayer(popResult.LayerIndex);
				EnqueuePopTransition(popResult.PoppedScreen, targetScreen, strategy, popResult.LayerIndex, popResult.LayerIndex);
			}
		}

		private void CompactLayers(ScreenPopResult popResult, ScreenLoadingStrategy loadingStrategy)
		{
			// Starts at the removed index, which now holds the layer that was above. Example: with
			// layers 0 to 3 and layer 1 removed, the screens now at 1 and 2 move from 2 to 1 and
			// from 3 to 2.
			for (int index = popResult.LayerIndex; index < ScreenGrid.GetNumberOfActiveLayers(); index++)
			{
				ScreenRequest screenToMove = ScreenGrid.GetVisibleScreenOnLayer(index);
				EnqueuePopTransition(null, screenToMove, loadingStrategy, index + 1, index);
			}
		}

		public void PopScreen()
		{
			OnScreenTransitionRequestIncoming();
			int oldTopLayerIndex = GetTopLayerIndex();
			ScreenRequest current = ScreenGrid.GetTopScreen();
			ScreenPopResult popResult = ScreenGrid.PopTopScreen();
			ScreenRequest next = ScreenGrid.GetTopScreen();
			int newTopLayerIndex = GetTopLayerIndex();

			// With an empty grid nothing is queued, but both signals still fire so anything
			// waiting on them continues.
			if (current == null)
			{
				OnTransitionIntroCompleteSignal.Dispatch();
				OnTransitionCompleteSignal.Dispatch();
				return;
			}

			// Removing a layer reveals a screen on a lower layer, which overlays leave loaded, so
			// no loader is used; a screen revealed inside the same layer is loaded async.
			ScreenLoadingStrategy strategy = FindScreenLoadingStrategyForPop(popResult);
			EnqueuePopTransition(current, next, strategy, oldTopLayerIndex, newTopLayerIndex);
		}

		public void PopToScreen(string screenName)
		{
			// Throws before any change when no layer holds the name.
			ScreenRequest foundScreen = ScreenGrid.FindScreen(screenName);
			if (foundScreen == null)
			{
				throw new ScreenNotFoundOnStackException(screenName);
			}

			ScreenRequest current = ScreenGrid.GetTopScreen();
			int layerIndex = GetTopLayerIndex();
			// When the top already has the wanted name it is reloaded in place; otherwise the top
			// is popped first.
			if (current != null && current.Name == screenName)
			{
				ReplaceScreenAsync(current);
				return;
			}

			// PopAndUnloadAllScreensToScreen enqueues its transitions first, so the transition
			// from current to the target plays after the screens between them are unloaded.
			ScreenPopResult popResultFromTop = ScreenGrid.PopTopScreen();
			ScreenPopResult popResult = PopAndUnloadAllScreensToScreen(screenName);

			ScreenRequest topOfStack = GetTopScreen();
			// When nothing lay between the old top and the target, the top's own pop result
			// decides the strategy.
			ScreenPopResult result = popResult.PoppedScreen == null ? popResultFromTop : popResult;

			ScreenLoadingStrategy strategy = FindScreenLoadingStrategyForPop(result);
			EnqueuePopTransition(current, topOfStack, strategy, layerIndex, GetTopLayerIndex());
		}

		private ScreenPopResult PopAndUnloadAllScreensToScreen(string nextScreenName)
		{
			OnScreenTransitionRequestIncoming();
			ScreenRequest current = GetTopScreen();
			int oldLayerIndex = GetTopLayerIndex();
			ScreenPopResult result = new ScreenPopResult();
			// Pops and queues one no-load transition per screen until the top has the name; if no
			// screen matches, the grid is emptied.
			while (current != null && current.Name != nextScreenName)
			{
				result = ScreenGrid.PopTopScreen();
				ScreenLoadingStrategy strategy = ScreenLoadingStrategyFactory.CreateNoLoader();
				EnqueuePopTransition(current, null, strategy, GetTopLayerIndex(), oldLayerIndex);
				current = GetTopScreen();
			}

			// The result of the last pop, or an empty result when the top already matched.
			return result;
		}

		public int GetTopLayerIndex()
		{
			// Clamped at 0, so an empty grid and a one-layer grid both report index 0.
			return Mathf.Max(ScreenGrid.GetNumberOfActiveLayers() - 1, 0);
		}

		private ScreenLoadingStrategy FindScreenLoadingStrategyForPop(ScreenPopResult popResult)
		{
			ScreenLoadingStrategy strategy;

			if (popResult.WasLayerRemoved)
			{
				strategy = ScreenLoadingStrategyFactory.CreateNoLoader();
			}
			else
			{
				strategy = ScreenLoadingStrategyFactory.CreateAsyncLoader();
			}

			return strategy;
		}

		private void EnqueuePopTransition(ScreenRequest currentScreen, ScreenRequest nextScreen, ScreenLoadingStrategy loadStrategy, int previousLayerIndex, int newLayerIndex)
		{
			// A loaded outgoing screen is destroyed as part of its own pop transition.
			ScreenDestroyer destroyer = CreateScreenDestroyer(currentScreen);
			ScreenTransition transition = TransitionFactory.CreateTransition(currentScreen, nextScreen, loadStrategy, destroyer);
			SetupListenersForPopTransition(previousLayerIndex, newLayerIndex, transition);
			TransitionQueue.Enqueue(transition);
		}

		private void SetupListenersForPopTransition(int currentLayerIndex, int newLayerIndex, ScreenTransition transition)
		{
			transition.OnIntroComplete.AddOnce(OnTransitionIntroCompleteSignal.Dispatch);

			if (transition.NextScreen != null)
			{
				transition.NextScreenLoadedSignal.AddOnce(
					(screen) =>
					{
						ScreenToLayerValues screenToLayerValues = new ScreenToLayerValues();
						screenToLayerValues.Screen = screen.RootGameObject;
						screenToLayerValues.Layer = newLayerIndex;
						AddScreenToLayerSignal.Dispatch(screenToLayerValues);
                        ScreenLoadedSignal.Dispatch(screen);
                    });
			}

			transition.OnOutroComplete.AddOnce(
				() =>
				{
					// The fade of the old layer is cleared first, then the new layer's fade
					// follows the next screen's HasFade; with no next screen it is off with alpha
					// 0.
					FadeStateValues fadeStateForCurrentScreen = CreateFadeStateChange(currentLayerIndex, transition.CurrentScreen, false);
					SetFadeStateSignal.Dispatch(fadeStateForCurrentScreen);

					bool shouldFadeForNextScreen = transition.NextScreen != null && transition.NextScreen.HasFade;
					FadeStateValues fadeStateForNextScreen = CreateFadeStateChange(newLayerIndex, transition.NextScreen, shouldFadeForNextScreen);
					SetFadeStateSignal.Dispatch(fadeStateForNextScreen);

                    SetPresenceFromTransition(transition);
                    ClearPresenceOverrideSignal.Dispatch();
                });

			transition.OnComplete.AddOnce(OnTransitionCompleteSignal.Dispatch);
		}

		private FadeStateValues CreateFadeStateChange(int newLayerIndex, ScreenRequest screen, bool shouldFade)
		{
			// A non-null screen must have a Request with a ScreenConfig, as both are read without
			// checks.
			float fadeAlpha = screen != null ? screen.Request.ScreenConfig.FadeAlpha : 0;
			GameObject toBackdrop = screen != null ? screen.RootGameObject : null;
			return new FadeStateValues()
			{
				IsFaded = shouldFade, Layer = newLayerIndex, FadeAlpha = fadeAlpha, ToBackdrop = toBackdrop
			};
		}

		private void SetPresenceFromTransition(ScreenTransition transition)
		{
			// If the screen names a presence (not KeepPreviousPresence), set it.
			if (transition.NextScreen != null &&
			    transition.NextScreen.Request != null &&
			    transition.NextScreen.Request.ScreenConfig != null &&
			    transition.NextScreen.Request.ScreenConfig.Presence != Social.HeroesPresenceKey.KeepPreviousPresence)
			{
				SetPresenceStatusSignal.Dispatch(transition.NextScreen.Request.ScreenConfig.Presence);
			}
		}

		public void PopToScreenThenReplaceAndMaintainAsync(string nextScreenName, LoadableScreen loadableScreen)
		{
			PopToScreenThenReplaceAndMaintainAsync(nextScreenName, ScreenRequestFactory.CreateScreen(loadableScreen));
		}

		public void PopToScreenThenReplaceAndMaintainAsync(string nextScreenName, ScreenRequest screenToLoad)
		{
			int oldLayerIndex = GetTopLayerIndex();
			PopAndUnloadAllScreensToScreen(nextScreenName);
			ScreenGrid.PushToTopLayer(screenToLoad);
			ScreenLoadingStrategy strategy = ScreenLoadingStrategyFactory.CreateAsyncLoader();
			// No previous screen and NullDestroyer, since each popped screen already has its own
			// transition.
			EnqueueScreenPush(null, screenToLoad, strategy, NullDestroyer, oldLayerIndex, GetTopLayerIndex());
		}

		public void PopAllAndShow(LoadableScreen screen)
		{
			PopAllAndShow(ScreenRequestFactory.CreateScreen(screen));
		}

		public void PopAllAndShow(ScreenRequest nextScreen)
		{
			ScreenRequest current = ScreenGrid.GetTopScreen();
			int layerIndex = GetTopLayerIndex();

			// The top is popped without a transition of its own; its destroyer travels with the
			// push transition below.
			ScreenGrid.PopTopScreen();
			PopAndUnloadAllScreensToScreen(string.Empty);
			ScreenGrid.PushToTopLayer(nextScreen);

			ScreenLoadingStrategy strategy = ScreenLoadingStrategyFactory.CreateAsyncLoader();
			ScreenDestroyer destroyer = CreateScreenDestroyer(current);
			EnqueueScreenPush(current, nextScreen, strategy, destroyer, layerIndex, GetTopLayerIndex());
		}

		private ScreenDestroyer CreateScreenDestroyer(ScreenRequest currentScreen)
		{
			// Only a non-null screen with NeedsToLoad false gets its own destroyer; all others
			// share NullDestroyer.
			bool shouldUnloadCurrentScreen = currentScreen != null && !currentScreen.NeedsToLoad;
			return shouldUnloadCurrentScreen ? new ScreenDestroyer(currentScreen) : NullDestroyer;
		}
	}
}
