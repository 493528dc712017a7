/*
 * Starts and stops coroutines under a string key, so a caller can stop one by key alone.
 */
using System.Collections;

namespace BravoNor.Utilities
{
    public interface CachingRoutineRunner
    {
        void StartCoroutine(string key, IEnumerator method);

        void StopCoroutine(string key);
    }
}
