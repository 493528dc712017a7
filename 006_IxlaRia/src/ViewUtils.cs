/*
 * Helpers for views: binding a button click to a signal, toggling active state and setting
 * TextMeshPro text. Each helper does nothing when its target is null.
 */
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ViewUtils {
    
    public static void BindSignalToButton(Button button, Signal signal) {
        // Both must be non-null; otherwise no listener is added.
        if (button != null && signal != null) {
            button.onClick.AddListener(() => {
                signal.Dispatch();
            });
        }
    }

    public static void SetActiveSafe(GameObject obj, bool active) {
        if (obj != null) {
            obj.SetActive(active);
        }
    }

    public static void SetActiveSafe(MonoBehaviour obj, bool active) {
        if (obj != null) {
            // Toggles the component's whole GameObject, not just the component.
            obj.gameObject.SetActive(active);
        }
    }

    public static void SetTextMeshProText(TextMeshProUGUI component, string text) {
        if (component != null) {
            component.SetText(text);
        }
    }
}
