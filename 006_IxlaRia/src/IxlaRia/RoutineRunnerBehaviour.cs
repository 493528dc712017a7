/*
 * Empty MonoBehaviour that CoroutineRunner adds to the context view to host its coroutines.
 */
using UnityEngine;

namespace IxlaRia {
    public class RoutineRunnerBehaviour : MonoBehaviour {
    }
}
