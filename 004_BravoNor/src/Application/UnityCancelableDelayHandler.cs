/*
 * Runs a callback after a delay by starting a coroutine on the injected routine runner. Delay
 * returns a handle whose Cancel stops that coroutine, which prevents the callback from running.
 * Cancelling works because the handle keeps the same IEnumerator object that was passed to
 * StartCoroutine.
 */
using System;
using System.Collections;
using BravoNor.Engine.Utilities;
using BravoNor.Multiplayer.Networking;
using strange.extensions.injector;
using UnityEngine;

namespace BravoNor.Application
{
	public class CancelableDelayCancelable : Cancelable
	{
		private readonly IRoutineRunner RoutineRunner;
		private readonly IEnumerator CancelMe;

		public CancelableDelayCancelable(IRoutineRunner runner, IEnumerator thingToCancel)
		{
			RoutineRunner = runner;
			CancelMe = thingToCancel;
		}

		public void Cancel()
		{
			if (CancelMe != null)
			{
				RoutineRunner.StopCoroutine(CancelMe);
			}
		}

		/// <summary>
		/// This is always false because a plain delay has nothing to retry.
		/// </summary>
		public bool IsRetrying
		{
			get { return false; }
		}
	}

	public class UnityCancelableDelayHandler : CancelableDelayHandler
	{
		[Inject]
		public IRoutineRunner IRoutineRunner { private get; set; }

		public Cancelable Delay(float seconds, Action onCompletion)
		{
			var routine = DelayCoroutine(seconds, onCompletion);
			IRoutineRunner.StartCoroutine(routine);
			return new CancelableDelayCancelable(IRoutineRunner, routine);
		}

		private IEnumerator DelayCoroutine(float seconds, Action onCompletion)
		{
			// WaitForSeconds uses Unity's scaled time, so a timeScale of zero stalls the delay.
			yield return new WaitForSeconds(seconds);
			onCompletion();
		}
	}
}
