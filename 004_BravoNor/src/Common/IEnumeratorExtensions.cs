/*
 * Extension that wraps any IEnumerator in a CoroutineMethod using method-call syntax.
 */
using System.Collections;
using UnityEngine;

namespace BravoNor.Common
{
    public static class IEnumeratorExtensions
    {
        public static CoroutineMethod ToCoroutineMethod(this IEnumerator coroutine)
        {
            return new CoroutineMethod(coroutine);
        }
    }
}
