/*
 * Empty MonoBehaviour that RoutineRunner attaches to host its coroutines.
 */
using UnityEngine;

namespace BravoNor.Utilities
{
    public class RoutineRunnerBehaviour : MonoBehaviour
    {
    }
}
