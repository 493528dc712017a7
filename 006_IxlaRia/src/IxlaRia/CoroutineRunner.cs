/*
 * Runs coroutines for code that is not a MonoBehaviour. It adds a RoutineRunnerBehaviour to the
 * injected context view after injection and forwards start and stop calls to it.
 */
using System.Collections;
using strange.extensions.context.api;
using UnityEngine;
using BravoNor.Engine.Utilities;

namespace IxlaRia {
    public class CoroutineRunner : IRoutineRunner  {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        private RoutineRunnerBehaviour mb = null;

        /// <summary>
        /// Runs after injection, so contextView is already set; mb stays null until then.
        /// </summary>
        [PostConstruct]
        public void PostConstruct () {
            mb = contextView.AddComponent<RoutineRunnerBehaviour>();
        }

        public Coroutine StartCoroutine(IEnumerator routine) {
            Coroutine coroutine  = mb.StartCoroutine(routine);
            return coroutine;
        }

        /// <summary>
        /// Explicit interface version that discards the returned Coroutine.
        /// </summary>
        void IRoutineRunner.StartCoroutine(IEnumerator routine) {
            StartCoroutine(routine);
        }

        /// <summary>
        /// Stops a routine only when given the same IEnumerator instance that started it.
        /// </summary>
        public void StopCoroutine(IEnumerator routine) {
            mb.StopCoroutine(routine);
        }
    }
}
