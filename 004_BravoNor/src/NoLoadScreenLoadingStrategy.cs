/*
 * Loads nothing: Load records the request and calls the callback before returning.
 * DispatchLoadStrategyFinishedSignal then reports that request on the no-load signal, which is
 * separate from the signal used by the strategies that do load.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using System;
using BravoNor.Common;

namespace BravoNor
{
	public class NoLoadScreenLoadingStrategy : ScreenLoadingStrategy
	{
		private readonly Signal<ScreenRequest> FinishedLoadingSignal;
		private ScreenRequest Screen;

		public NoLoadScreenLoadingStrategy(Signal<ScreenRequest> finishedLoadingSignal)
		{
			FinishedLoadingSignal = finishedLoadingSignal;
		}

		public void Load(ScreenRequest screen, ResourceInstantiator instantiator, Action callback)
		{
			Screen = screen;
			callback();
		}

		public void DispatchLoadStrategyFinishedSignal()
		{
			FinishedLoadingSignal.Dispatch(Screen);
		}
	}
}
