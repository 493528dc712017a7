/*
 * Wraps a set of localization delegates and falls back to returning the key unchanged when a
 * needed delegate is missing. Every lookup uses whatever delegates SetLocalizerDelegates stored
 * last. UpdateLocalizedStrings walks a GameObject hierarchy, including inactive children. It
 * treats each Text and TextMeshProUGUI component's current text as a key and replaces it with the
 * translation when one exists.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IxlaRia {
    public class Localizer : ILocalizer {

        private LocalizerDelegates LocalizerDelegate;
        
        public Localizer() {
        }

        public void SetLocalizerDelegates(LocalizerDelegates delegates) {
            LocalizerDelegate = delegates;
        }

        /// <summary>
        /// Returns false when no hasLocalization delegate is set.
        /// </summary>
        public bool HasLocalization(string key) {
            if (LocalizerDelegate.hasLocalization == null) {
                return false;
            }
            return LocalizerDelegate.hasLocalization(key);
        }

        /// <summary>
        /// Without a getLocalizedString delegate the key itself comes back, e.g. 'menu_title'
        /// returns 'menu_title'.
        /// </summary>
        public string GetLocalizedString(string key) {
            if (LocalizerDelegate.getLocalizedString == null) {
                return key;
            }
            return LocalizerDelegate.getLocalizedString(key);
        }

        /// <summary>
        /// Unlike GetLocalizedString, this also returns the key when no entry exists for it, so the
        /// getter is only called for keys the checker accepts.
        /// </summary>
        public string GetLocalizedStringSafe(string key) {
            if (LocalizerDelegate.getLocalizedString == null || LocalizerDelegate.hasLocalization == null) {
                return key;
            }

            if (!LocalizerDelegate.hasLocalization(key)) {
                return key;
            }
            return LocalizerDelegate.getLocalizedString(key);
        }

        /// <summary>
        /// Formats with the current culture's default integer format; no delegate is consulted.
        /// </summary>
        public string GetLocalizedNumber(int value) {
            return value.ToString();
        }

        public string GetLocalizedDate(DateTime date, string dateTimeFormatParameter) {
            // Calls the date delegate directly, with no fallback to a default format.
            return LocalizerDelegate.getLocalizedDate(date, dateTimeFormatParameter);
        }

        public void UpdateLocalizedStrings(GameObject rootObject) {
            // Both delegates are needed, because each component's text is checked first and then
            // translated.
            if (LocalizerDelegate.hasLocalization == null || LocalizerDelegate.getLocalizedString == null) {
                return;
            }

            // Normal UI
            UpdateTextComponents(rootObject); 
            
            // TMPro
            UpdateTextMeshProComponents(rootObject); 
        }
        
        /// <summary>
        /// Passing true includes inactive children. Once translated, a text no longer holds its
        /// key, so a later pass looks up the translated string as a key.
        /// </summary>
        private void UpdateTextComponents(GameObject rootObject) {
            Text[] textComponents = rootObject.GetComponentsInChildren<Text>(true);
            for (int i = 0; i < textComponents.Length; i++) {
                if (LocalizerDelegate.hasLocalization(textComponents[i].text)) {
                    string localizedString = LocalizerDelegate.getLocalizedString(textComponents[i].text);
                    // Assigns only when the value changes, leaving components that already show
                    // the translation untouched.
                    if(!string.Equals(textComponents[i].text, localizedString)) {
                        textComponents[i].text = localizedString;
                    }
                }
            }
        }

        private void UpdateTextMeshProComponents(GameObject rootObject) {
            // Same pass as UpdateTextComponents, applied to TextMeshPro UI text.
            TextMeshProUGUI[] textComponents = rootObject.GetComponentsInChildren<TextMeshProUGUI>(true);
            for (int i = 0; i < textComponents.Length; i++) {
                if (LocalizerDelegate.hasLocalization(textComponents[i].text)) {
                    string localizedString = LocalizerDelegate.getLocalizedString(textComponents[i].text);
                    if(!string.Equals(textComponents[i].text, localizedString)) {
                        textComponents[i].text = localizedString;
                    }
                }
            }
        }
    }
}
