using System;
using System.Collections;

namespace BravoNor.Common
{
	/// <summary>
	/// Runs actions and coroutines on the main thread, from the next frame on.
	/// </summary>
	public interface AsyncScheduler
	{
		void ScheduleAction(Action action);

		void ScheduleCoroutine(CoroutineMethod coroutineMethod);

		void ScheduleCoroutine(IEnumerator coroutine);
	}
}
