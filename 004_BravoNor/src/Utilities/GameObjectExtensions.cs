/*
 * Two GameObject extensions that both return the existing component of type T, adding one first
 * only when GetComponent finds none. They behave the same.
 */
using UnityEngine;

namespace BravoNor.Utilities
{
    public static class GameObjectExtensions
    {
        public static T EnsureComponent<T>(this GameObject go) where T : MonoBehaviour
        {
            T component = go.GetComponent<T>();
            if (component == null)
            {
                component = go.AddComponent<T>();
            }

            return component;
        }

        public static T GetOrAddComponent<T>(this GameObject go) where T : MonoBehaviour
        {
            T result = go.GetComponent<T>();
            if (result == null)
            {
                result = go.AddComponent<T>();
            }
            return result;
        }
    }
}
