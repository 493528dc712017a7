/*
 * Base for databases that register with CarrotDataCore in Start and unregister in OnDestroy,
 * logging a warning when no core exists.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class CarrotDatabase : MonoBehaviour, ICarrotDatabaseElement, ICarrotDatabase {
	public abstract string						Key { get; }

	public virtual List<ICarrotDatabaseElement> Find( string key ) {
		// The one-key lookup is the two-key lookup with an empty secondary key.
		return (Find( key, string.Empty ));
	}
	public abstract List<ICarrotDatabaseElement> Query( string queryName );
	public abstract List<ICarrotDatabaseElement> Find(string key, string secondaryKey);

	private bool AppQuit = false;


	void Start() {
		if (SingletonMonoBehaviour<CarrotDataCore>.Exists) {
			SingletonMonoBehaviour<CarrotDataCore>.Instance.Add(this);
		} else {
			Debug.LogWarning("CarrotDatabase: Cannot find CarrotDataCore to add " + Key + ".");
		}
	}

	/// <summary>
	/// Unity sends this before objects are destroyed on quit, so the later OnDestroy skips removal
	/// and its warning.
	/// </summary>
	void OnApplicationQuit() {
		AppQuit = true;
	}

	void OnDestroy() {
		if (!AppQuit) {
			if (SingletonMonoBehaviour<CarrotDataCore>.Exists) {
				SingletonMonoBehaviour<CarrotDataCore>.Instance.Remove(this);
			} else {
				Debug.LogWarning("CarrotDatabase: Cannot find CarrotDataCore to remove " + Key + ".");
			}
		}
	}
}
