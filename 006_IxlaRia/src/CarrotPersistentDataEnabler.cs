/*
 * Enables or disables groups of objects according to a single PersistentData key. Start subscribes
 * and applies the current value, and later changes to that key apply it again. Each state's
 * objects are switched on only when that state's value matches.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CarrotPersistentDataEnablerState {
	public string							PersistentValue;
	public GameObject[]						Enable;
}

[AddComponentMenu("Carrot/Persistent Data Enabler")]
public class CarrotPersistentDataEnabler : MonoBehaviour, IPersistentDataListener {

	public string							PersistentKey;
	[SerializeField]
	private EnablerType						EnablerMode = EnablerType.Input_Enable;
	public CarrotPersistentDataEnablerState[]	States;

	private enum EnablerType { Input_Enable, Visible };


	void Start() {
		SpawningSingletonMonoBehaviour<PersistentData>.Instance.Subscribe(this);
		Change(SpawningSingletonMonoBehaviour<PersistentData>.Instance.Get( PersistentKey ));
	}

	void OnDestroy() {
		if (SpawningSingletonMonoBehaviour<PersistentData>.Exists()) {
			SpawningSingletonMonoBehaviour<PersistentData>.Instance.Unsubscribe(this);
		}
	}

	public void OnPersistentDataChange( string key, string data ) {
		if (key == PersistentKey) {
			Change( data );
		}
	}

	public void Change( string value ) {
		// States are applied in order, so an object listed in several states takes the last
		// state's setting. For value B with states A:[x] and B:[x], x is turned off and then on.
		foreach (var state in States) {
			if (state.PersistentValue == value) {
				Enable( state.Enable, true );
			} else {
				Enable( state.Enable, false );
			}
		}
	}

	private void Enable( GameObject[] gameObjects, bool enable ) {
		foreach (var gameObject in gameObjects) {
			Enable( gameObject, enable );
		}
	}

	private void Enable( GameObject gameObject, bool enable ) {
		switch (EnablerMode) {
		case EnablerType.Input_Enable:
			var input = gameObject.GetComponent<Selectable>();
			if (input != null) {
				input.interactable = enable;
			}
			break;
		case EnablerType.Visible:
			gameObject.SetActive(enable);
			break;
		}
	}
}
