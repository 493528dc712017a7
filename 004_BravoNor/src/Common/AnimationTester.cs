/*
 * Declares an empty MonoBehaviour in the common namespace with no behaviour.
 */
namespace BravoNor.Common {
	using JetBrains.Annotations;

	using UnityEngine;

	using Random = UnityEngine.Random;

	public class AnimationTester : MonoBehaviour {
	}
}
