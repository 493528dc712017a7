/*
 * Contract for starting and stopping routines passed in as IEnumerator objects.
 */
using System.Collections;

namespace BravoNor.Engine.Utilities
{
	public interface IRoutineRunner
	{
		void StartCoroutine(IEnumerator method);

		void StopCoroutine(IEnumerator coroutine);
	}
}
