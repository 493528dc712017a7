/*
 * Runs deferred actions and coroutines on this MonoBehaviour, so they stop when its GameObject is
 * deactivated or destroyed.
 */
using System;
using System.Collections;
using UnityEngine;

namespace BravoNor.Common
{
	public class AsyncSchedulerComponent : MonoBehaviour, AsyncScheduler
	{
		public void ScheduleAction(Action action)
		{
			StartCoroutine(ActionCoroutine(action));
		}

		public void ScheduleCoroutine(CoroutineMethod coroutineMethod) {
			StartCoroutine(RunCoroutine(coroutineMethod));
		}

		public void ScheduleCoroutine (IEnumerator coroutine){
			StartCoroutine (coroutine);
		}

		private IEnumerator ActionCoroutine(Action action)
		{
			// Yielding null once makes the action run on a later frame instead of during the
			// calling frame.
			yield return null; // skip a frame
			action.Invoke();
		}

		/// <summary>
		/// Steps through the wrapper instead of the raw enumerator, so the wrapper's Complete event
		/// is raised when the coroutine ends.
		/// </summary>
		private IEnumerator RunCoroutine(CoroutineMethod coroutineMethod) {
			while (coroutineMethod.MoveNext()) {
				yield return coroutineMethod.Current;
			}
		}
	}
}
