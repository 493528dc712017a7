/*
 * Static helpers that drive common UI components on a GameObject: setting text, attaching click
 * and selection listeners, and filling or reading dropdown options. Each helper returns quietly on
 * a null target and acts only on the components actually present.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using TMPro;

/// <summary>
/// Carrot View Handler Base
/// Contains static UI manipulation helper functions
/// </summary>
[AddComponentMenu("")]	// keep hidden
public class CarrotViewHandlerBase : MonoBehaviour {

    /// <summary>
    /// Set the text in one of:
    /// Unity UI Text, TextMeshProUGUI
    /// </summary>
    public static void SetTextDisplay(GameObject target, string text) {

        if (target == null) {
            return;
        }

        // Unity UI Text
        var textComponent = target.GetComponent<UnityEngine.UI.Text>();
        // If both a legacy Text and a TextMeshProUGUI exist, both get the text, and each is
        // written only when its value differs.
        if (textComponent) {
            if (textComponent.text != text)
            {
                textComponent.text = text;
            }
        }

        // TextMeshPro Text
        var tmTextComponent = target.GetComponent<TextMeshProUGUI>();
        if (tmTextComponent)
        {
            if (tmTextComponent.text != text)
            {
                tmTextComponent.text = text;
            }
        }
    }

    public static void SetButtonCallback(GameObject target, UnityEngine.Events.UnityAction clickEvent) {
        if (target == null) {
            return;
        }

        var buttonComponent = target.GetComponent<UnityEngine.UI.Button>();
        if (buttonComponent) {
            // Listeners are added, not replaced, so calling this twice makes one click run the
            // action twice.
            buttonComponent.onClick.AddListener(clickEvent);
        } else {
            Debug.LogWarning("Could not set button callback on " + target.name);
        }
    }

    public static void SetDropdownOptions(GameObject target, List<string> options, string defaultOption) {
        if (target == null) {
            return;
        }

        var dropdownComponent = target.GetComponent<UnityEngine.UI.Dropdown>();
        if (dropdownComponent) {
            // The options are replaced as a whole, and the default is selected by its position.
            // For example, options Low and High with default High set value 1; a missing or empty
            // default sets no value.
            dropdownComponent.ClearOptions();
            dropdownComponent.AddOptions(options);
            if (string.IsNullOrEmpty(defaultOption) == false) {
                var index = options.IndexOf(defaultOption);
                if (index >= 0) {
                    dropdownComponent.value = index;
                }
            }
        }
    }

    public static void SetDropdownCallback(GameObject target, UnityEngine.Events.UnityAction<int> selectEvent) {
        if (target == null) {
            return;
        }

        var dropdownComponent = target.GetComponent<UnityEngine.UI.Dropdown>();
        if (dropdownComponent) {
            // Unlike SetButtonCallback, a missing Dropdown is not logged here.
            dropdownComponent.onValueChanged.AddListener(selectEvent);
        }
    }

    public static string GetDropdownOption(GameObject target, int index) {
        if (target == null) {
            return string.Empty;
        }

        var dropdownComponent = target.GetComponent<UnityEngine.UI.Dropdown>();
        if (dropdownComponent) {
            // The index must lie within the options, or the list indexer throws; a missing
            // Dropdown gives an empty string.
            return dropdownComponent.options[index].text;
        }

        return string.Empty;
    }
}
