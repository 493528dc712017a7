/*
 * Empty Unity PropertyAttribute subclass that serves only as a marker.
 */
using UnityEngine;

namespace Assets.Scripts.Utilities
{
    public class ReferenceToPrefabAttribute : PropertyAttribute
    {

    }
}
