/*
 * Returns a component already on the behaviour's GameObject, or adds one; T may be an interface,
 * with concrete MonoBehaviour D added when missing.
 */
using UnityEngine;

namespace BravoNor.Utilities
{
	public static class MonoBehaviorExtensions
	{
		public static T GetComponentOrDefault<T, D>(this MonoBehaviour behaviour)
			where T : class
			where D : MonoBehaviour, T
		{
			var component = behaviour.GetComponent<T>();
			// The cast to UnityEngine.Object uses Unity's null check, so a destroyed component
			// counts as missing.
			return (component as UnityEngine.Object) != null ? component : behaviour.gameObject.AddComponent<D>();
		}

		public static T GetComponentOrDefault<T>(this MonoBehaviour behaviour)
			where T : MonoBehaviour
		{
			return behaviour.GetComponentOrDefault<T, T>();
		}
	}
}
