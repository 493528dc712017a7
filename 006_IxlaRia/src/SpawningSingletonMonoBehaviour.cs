using UnityEngine;

/// <summary>
/// A singleton component that creates its own game object the first time Instance is asked for and
/// none is in the scene. Exists() asks without creating one.
/// </summary>
public class SpawningSingletonMonoBehaviour<T> : SingletonMonoBehaviour<T> where T : MonoBehaviour {

	public static new T Instance {
		get {
			T existing = SingletonMonoBehaviour<T>.Instance;
			if (existing == null) {
				GameObject holder = new GameObject(typeof(T).Name);
				existing = holder.AddComponent<T>();
				SetInstance(existing);
			}
			return existing;
		}
	}

	public static new bool Exists() {
		return SingletonMonoBehaviour<T>.Exists;
	}
}
