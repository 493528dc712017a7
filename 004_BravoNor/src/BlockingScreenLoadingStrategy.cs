/*
 * Loads a screen synchronously inside Load, then waits for the screen's ready signal before
 * calling the caller's callback. The ready listener is attached before OnScreenLoaded is called,
 * so a signal raised from that call is still caught. The request is kept so the finished signal
 * can report it.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using System;
using BravoNor.Common;

namespace BravoNor
{
	public class BlockingScreenLoadingStrategy : ScreenLoadingStrategy
	{
		private readonly Signal<ScreenRequest> FinishedLoadingSignal;
		private readonly ScreenTransitionViewFactory ViewFactory;

		private ScreenRequest Screen;
		private Action Callback;

		public BlockingScreenLoadingStrategy(Signal<ScreenRequest> finishedLoadingSignal, ScreenTransitionViewFactory viewFactory)
		{
			FinishedLoadingSignal = finishedLoadingSignal;
			ViewFactory = viewFactory;
		}

		public void Load(ScreenRequest screen, ResourceInstantiator instantiator, Action callback)
		{
			Screen = screen;
			Callback = callback;

			ViewFactory.LoadSpecializedTransitions(screen.Name);

			// Unlike the async strategy, the screen is fully loaded before Load returns; only
			// readiness is awaited.
			Screen.LoadScreen(instantiator);
			Screen.Request.GetScreenReadySignal().AddListener(HandleScreenReady);
			Screen.Request.OnScreenLoaded();
		}

		private void HandleScreenReady()
		{
			Screen.Request.GetScreenReadySignal().RemoveListener(HandleScreenReady);
			Callback();
		}

		public void DispatchLoadStrategyFinishedSignal()
		{
			FinishedLoadingSignal.Dispatch(Screen);
		}
	}
}
