/*
 * Builds a new strategy on every call from injected dependencies, so the request and callback
 * fields of one load are never shared with another. The async and blocking strategies report on
 * YesLoadFinishedSignal and the no-loader reports on NoLoadFinishedSignal.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using BravoNor.Common;
using BravoNor.Application;
using strange.extensions.injector.api;

namespace BravoNor
{
	/// <summary>
	/// Separate empty subclasses let the binder register each signal as its own singleton.
	/// </summary>
	public class YesLoadFinishedSignal : Signal<ScreenRequest>
	{
	}

	public class NoLoadFinishedSignal : Signal<ScreenRequest>
	{
	}

	public class ScreenLoadingStrategyFactory
	{
		[Inject] public AsyncScheduler JobScheduler { private get; set; }
		[Inject] public ScreenTransitionViewFactory ScreenTransitionViewFactory { private get; set; }
		[Inject] public YesLoadFinishedSignal YesLoadFinishedSignal { private get; set; }
		[Inject] public NoLoadFinishedSignal NoLoadFinishedSignal { private get; set; }
		
		public ScreenLoadingStrategy CreateAsyncLoader()
		{
			return new AsyncScreenLoadingStrategy(JobScheduler, YesLoadFinishedSignal, ScreenTransitionViewFactory);
		}

		public ScreenLoadingStrategy CreateBlockingLoader()
		{
			return new BlockingScreenLoadingStrategy(YesLoadFinishedSignal, ScreenTransitionViewFactory);
		}

		public ScreenLoadingStrategy CreateNoLoader()
		{
			return new NoLoadScreenLoadingStrategy(NoLoadFinishedSignal);
		}
	}
}
