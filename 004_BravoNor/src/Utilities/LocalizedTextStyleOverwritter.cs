/*
 * Applies per-language text style overrides once, at Start. If the font provider reports a
 * supported language, it picks the first override whose Language equals the raw locale code. It
 * then adjusts font size, position offset, line spacing and font style. Except for the offset,
 * each setter uses the TextMeshProUGUI component when present and the setting is active, and
 * otherwise falls back to TextMeshPro.
 */
using BravoNor.Common;
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using strange.extensions.mediation.impl;

namespace BravoNor.Utilities
{
    /// <summary>
    /// A FontSize of zero, zero offsets and a LineSpacing of zero all mean leave as is. The style
    /// flags apply only when OverwriteFontStyle is set.
    /// </summary>
    [Serializable]
    public class LocalizedTextStyleItem
    {
        /// <summary>
        /// Matched against the locale code with exact, case-sensitive equality.
        /// </summary>
        public string Language;
        public float FontSize;
        public float OffsetX;
        public float OffsetY;
        public float LineSpacing;
        public bool OverwriteFontStyle;
        public bool Bold;
        public bool Italics;
        public bool Underline;
        public bool Strikethrough;
        public bool Lowercase;
        public bool Uppercase;
        public bool Smallcaps;
    }

    public class LocalizedTextStyleOverwritter : View
    {
        [Inject]
        public LocaleProvider LocaleProvider { private get; set; }

        [Inject]
        public LocalizedFontProvider LocalizedFontProvider { private get; set; }
            
        public List<LocalizedTextStyleItem> OverridesList = new List<LocalizedTextStyleItem>();

        protected override void Start()
        {
            // IsValidLanguage needs the provider's Init to have run first, since it iterates the
            // language list set there.
            if (LocalizedFontProvider.IsValidLanguage())
            {
                SetTextStyles();    
            }
        }

        private void SetTextStyles()
        {
            string currentLanguage = LocaleProvider.GetLanguageCode();

            LocalizedTextStyleItem localizedStyle = null;

            foreach (LocalizedTextStyleItem textStyle in OverridesList)
            {
                // Only the first matching entry is used; later duplicates are ignored.
                if (textStyle.Language == currentLanguage)
                {
                    localizedStyle = textStyle;
                    break;
                }
            }

            if (localizedStyle == null)
            {
                return;
            }

            SetFontSize(localizedStyle);
            SetOffset(localizedStyle);
            SetLineSpacing(localizedStyle);
            SetFontStyle(localizedStyle);
        }

        private void SetFontStyle(LocalizedTextStyleItem textStyle)
        {  
            // Ae each of these styles require bit shifting to get the proper values
            // That means users of these overrides need to know the bit codes of each
            // Here, we do the bit shifting.
            int styleParameters;
            TextMeshProUGUI textMeshProUGUI = GetComponent<TextMeshProUGUI>();
            if (textMeshProUGUI && textStyle.OverwriteFontStyle)
            {
                // The flags combine as Bold 1, Italics 2, Underline 4, Lowercase 8, Uppercase 16,
                // Smallcaps 32 and Strikethrough 64; for example, Bold with Underline gives 5.
                styleParameters = textStyle.Bold ? 1 : 0;
                styleParameters += textStyle.Italics ? 1 << 1 : 0;
                styleParameters += textStyle.Underline ? 1 << 2 : 0;
                styleParameters += textStyle.Lowercase ? 1 << 3 : 0;
                styleParameters += textStyle.Uppercase ? 1 << 4 : 0;
                styleParameters += textStyle.Smallcaps ? 1 << 5 : 0;
                styleParameters += textStyle.Strikethrough ? 1 << 6 : 0;
                // The existing style is replaced rather than merged, so every flag left false is
                // cleared.
                FontStyles fontStyle = (FontStyles)styleParameters;

                textMeshProUGUI.fontStyle = fontStyle;
                textMeshProUGUI.UpdateMeshPadding();
                return;
            }
            
            TextMeshPro textMeshPro = GetComponent<TextMeshPro>();
            if (textMeshPro && textStyle.OverwriteFontStyle)
            {
                styleParameters = textStyle.Bold ? 1 : 0;
                styleParameters += textStyle.Italics ? 1 << 1 : 0;
                styleParameters += textStyle.Underline ? 1 << 2 : 0;
                styleParameters += textStyle.Lowercase ? 1 << 3 : 0;
                styleParameters += textStyle.Uppercase ? 1 << 4 : 0;
                styleParameters += textStyle.Smallcaps ? 1 << 5 : 0;
                styleParameters += textStyle.Strikethrough ? 1 << 6 : 0;
                FontStyles fontStyle = (FontStyles)styleParameters;

                textMeshPro.fontStyle = fontStyle;
                textMeshPro.UpdateMeshPadding();
            }
        }

        private void SetFontSize(LocalizedTextStyleItem textStyle)
        {
            TextMeshProUGUI textMeshProUGUI = GetComponent<TextMeshProUGUI>();
            if (textMeshProUGUI && textStyle.FontSize > 0)
            {
                // Auto-sizing is switched off so that TextMeshPro keeps the fixed size instead of
                // recomputing it.
                textMeshProUGUI.enableAutoSizing = false;
                textMeshProUGUI.fontSize = textStyle.FontSize;
                textMeshProUGUI.UpdateMeshPadding();
                return;
            }
            
            TextMeshPro textMeshPro = GetComponent<TextMeshPro>();
            if (textMeshPro && textStyle.FontSize > 0)
            {
                textMeshPro.enableAutoSizing = false;
                textMeshPro.fontSize = textStyle.FontSize;
                textMeshPro.UpdateMeshPadding();
            }
        }

        private void SetLineSpacing(LocalizedTextStyleItem textStyle)
        {
            TextMeshProUGUI textMeshProUGUI = GetComponent<TextMeshProUGUI>();
            if (textMeshProUGUI)
            {
                // Any nonzero spacing, positive or negative, is applied; exactly zero means no
                // override.
                if (textStyle.LineSpacing > 0 || textStyle.LineSpacing < 0)
                {
                    textMeshProUGUI.lineSpacing = textStyle.LineSpacing;
                    textMeshProUGUI.UpdateMeshPadding();
                    return;
                }
            }
            
            TextMeshPro textMeshPro = GetComponent<TextMeshPro>();
            if (textMeshPro)
            {
                if (textStyle.LineSpacing > 0 || textStyle.LineSpacing < 0)
                {
                    textMeshPro.lineSpacing = textStyle.LineSpacing;
                    textMeshPro.UpdateMeshPadding();
                }
            }   
        }
        
        private void SetOffset(LocalizedTextStyleItem textStyle)
        {
            // Offsets add to the current local position: (10, 0, z) with OffsetY 5 becomes (10, 5,
            // z), and z is unchanged because the added vector's z is zero.
            if (Math.Abs(textStyle.OffsetX) > float.Epsilon || Math.Abs(textStyle.OffsetY) > float.Epsilon)
            {
                Transform localTransform = GetComponent<Transform>();
                if (localTransform != null)
                {
                    localTransform.localPosition += new Vector3(textStyle.OffsetX, textStyle.OffsetY);
                }
            }   
        }
    }   
}
