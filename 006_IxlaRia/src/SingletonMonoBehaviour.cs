using UnityEngine;

/// <summary>
/// A component of which one instance lives in the scene. Instance finds it when first asked, so
/// subclasses may declare their own Awake; Exists tells whether one is there without logging.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour {

	private static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				instance = (T)FindObjectOfType(typeof(T));
			}
			return instance;
		}
	}

	public static bool Exists {
		get {
			return Instance != null;
		}
	}

	protected static void SetInstance(T value) {
		instance = value;
	}

	/// <summary>
	/// Subclasses that override this call it, so the destroyed instance is forgotten.
	/// </summary>
	protected virtual void OnDestroy() {
		if (instance == this) {
			instance = null;
		}
	}
}
