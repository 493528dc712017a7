/*
 * Lets code that is not a MonoBehaviour run Unity coroutines. After injection, PostConstruct adds
 * a bare RoutineRunnerBehaviour to the injected context view, and StartCoroutine and StopCoroutine
 * forward to it. It is bound as IRoutineRunner across contexts, so started coroutines live only as
 * long as that view's GameObject and component.
 */
using System.Collections;
using UnityEngine;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using strange.extensions.injector.api;
using strange.extensions.context.api;

namespace BravoNor.Utilities
{
    [Implements(typeof(IRoutineRunner), InjectionBindingScope.CROSS_CONTEXT)]
    public class RoutineRunner : IRoutineRunner
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject ContextView { get; set; }

        private RoutineRunnerBehaviour Behaviour;

        [PostConstruct]
        public void PostConstruct()
        {
            Behaviour = ContextView.AddComponent<RoutineRunnerBehaviour>();
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Behaviour.StartCoroutine(routine);
        }

        public void StopCoroutine(IEnumerator coroutine)
        {
            Behaviour.StopCoroutine(coroutine);
        }
    }
}
