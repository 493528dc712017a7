/*
 * On click, optionally stores a fixed string in PersistentData under a configured key, then sends
 * each ActionScript entry as a CarrotAction from this object.
 */
using UnityEngine;

/// <summary>
/// Button action used to send an action
/// </summary>
[AddComponentMenu("Carrot/Carrot Button Action Script")]
public class CarrotButtonActionScript : CarrotViewHandlerBase {

    public GameObject ButtonObject;
    public string PersistentContextString;
    public string PersistentContextToKey;

    public string[] ActionScript;

    // Use this for initialization
    void Start() {
        SetButtonCallback(ButtonObject, ButtonPressed);
    }

    void ButtonPressed() {

        // The value is stored before any action is sent, so handlers of those actions can read it.
        if (string.IsNullOrEmpty(PersistentContextToKey) == false) {
            SpawningSingletonMonoBehaviour<PersistentData>.Instance.Set(PersistentContextToKey, PersistentContextString);
        }
        
        foreach (var action in ActionScript) {
            CarrotAction.SendSimpleAction(gameObject, action);
        }
    }
}
