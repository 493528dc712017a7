using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Named string values kept in the player preferences; listeners hear of every change.
/// </summary>
[AddComponentMenu("Carrot/Persistent Data")]
public class PersistentData : SpawningSingletonMonoBehaviour<PersistentData> {

	private const string KeyPrefix = "CarrotPersistentData.";

	private readonly List<IPersistentDataListener> Listeners = new List<IPersistentDataListener>();

	public string Get(string key) {
		PersistentDataNode node = JsonUtility.FromJson<PersistentDataNode>(PlayerPrefs.GetString(KeyPrefix + key, "{}"));
		return node.Data;
	}

	public void Set(string key, string data) {
		PersistentDataNode node = new PersistentDataNode { Data = data };
		PlayerPrefs.SetString(KeyPrefix + key, JsonUtility.ToJson(node));
		foreach (IPersistentDataListener listener in Listeners.ToArray()) {
			listener.OnPersistentDataChange(key, data);
		}
	}

	public void Subscribe(IPersistentDataListener listener) {
		if (!Listeners.Contains(listener)) {
			Listeners.Add(listener);
		}
	}

	public void Unsubscribe(IPersistentDataListener listener) {
		Listeners.Remove(listener);
	}
}
