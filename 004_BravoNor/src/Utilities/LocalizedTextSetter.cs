/*
 * View that shows text for a localization key on whichever text component its GameObject carries.
 * The component is located once, on the first SetText, and wrapped in a matching SettableText
 * adapter. SetKey stores the key and raises OnKeyChanged, which the mediator uses to push the new
 * translation.
 */
using strange.extensions.mediation.impl;
using System;
using BravoNor.Common;
using BravoNor.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Utilities
{
    public class LocalizedTextSetter : View
    {
        private SettableText SettableText
        {
            get
            {
                // The lookup is lazy, so a GameObject without a text component fails only when
                // text is first set.
                if(null == SettableTextBackingField)
                {
                    this.FindSettableText();
                }

                return this.SettableTextBackingField;
            }
        }

        public String Key;
        private SettableText SettableTextBackingField = null;
        /// <summary>
        /// Starts as an empty delegate, so Invoke never meets null even with no subscribers.
        /// </summary>
        public Action OnKeyChanged = () => {};

        private void FindSettableText()
        {
            // Components are tried in a fixed order: TaggedTextView, TextMeshProUGUI, TextMeshPro,
            // then Unity Text. The first one present wins.
            var taggedTextView = GetComponent<TaggedTextView>();
            if (taggedTextView) {
                this.SettableTextBackingField = new TaggedTextViewSettableText(taggedTextView);
                return;
            }

            var textMeshProUgui = GetComponent<TextMeshProUGUI>();
            if (textMeshProUgui) {
                this.SettableTextBackingField = new TextMeshProUguiSettableText(textMeshProUgui);
                return;
            }

            var textMeshPro = GetComponent<TextMeshPro>();
            if (textMeshPro) {
                this.SettableTextBackingField = new TextMeshProSettableText(textMeshPro);
                return;
            }

            var unityText = GetComponent<Text>();
            if (unityText) {
                this.SettableTextBackingField = new UnityTextSettableText(unityText);
                return;
            }

            throw new InvalidOperationException("No text based component found");
        }

        public void SetText(string text)
        {
            this.SettableText.SetText(text);
        }

        public void SetKey(string key)
        {
            Key = key;
            OnKeyChanged.Invoke();
        }

    }
}
