/*
 * Loads a screen through a coroutine run by the async scheduler, then waits for the screen's ready
 * signal before calling the caller's callback. Load keeps the request and callback in fields
 * because the later handlers need them. HandleScreenLoaded subscribes to the ready signal before
 * calling OnScreenLoaded, so the listener is in place even if that call raises the signal at once.
 * DispatchLoadStrategyFinishedSignal reports the stored request.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using System;
using System.Collections;
using BravoNor.Common;

namespace BravoNor
{
	public class AsyncScreenLoadingStrategy : ScreenLoadingStrategy
	{
		private readonly AsyncScheduler JobScheduler;
		private readonly Signal<ScreenRequest> FinishedLoadingSignal;
		private readonly ScreenTransitionViewFactory ViewFactory;

		/// <summary>
		/// Set by Load and read by the handlers and the finished signal, so one instance serves one
		/// load at a time.
		/// </summary>
		private ScreenRequest Screen;
		private Action Callback;

		public AsyncScreenLoadingStrategy(AsyncScheduler jobScheduler, Signal<ScreenRequest> finishedLoadingSignal, ScreenTransitionViewFactory viewFactory)
		{
			JobScheduler = jobScheduler;
			FinishedLoadingSignal = finishedLoadingSignal;
			ViewFactory = viewFactory;
		}

		public void Load(ScreenRequest screen, ResourceInstantiator instantiator, Action callback)
		{
			Screen = screen;
			Callback = callback;

			ViewFactory.LoadSpecializedTransitions(screen.Name);

			IEnumerator coroutine = screen.LoadScreenAsync(instantiator, HandleScreenLoaded);
			JobScheduler.ScheduleCoroutine(coroutine);
		}

		private void HandleScreenLoaded()
		{
			Screen.Request.GetScreenReadySignal().AddListener(HandleScreenReady);
			Screen.Request.OnScreenLoaded();
		}

		private void HandleScreenReady()
		{
			// The handler removes itself first, so a later ready signal from the same request does
			// not run the callback a second time.
			Screen.Request.GetScreenReadySignal().RemoveListener(HandleScreenReady);
			Callback();
		}

		public void DispatchLoadStrategyFinishedSignal()
		{
			FinishedLoadingSignal.Dispatch(Screen);
		}
	}
}
