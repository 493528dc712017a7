using strange.extensions.mediation.impl;
using TMPro;
using UnityEngine;

namespace BravoNor.Utilities
{
    public class LocalizedFontSetter : View
    {
        [Inject]
        public LocalizedFontProvider LocalizedFontProvider { private get; set; }

        public bool Enabled = true;

        /// <summary>
        /// Tries once at Start, then keeps trying each frame until a text component has been
        /// handled.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            Update();
        }

        protected void Update()
        {
            // Until injection fills in the provider, nothing is attempted.
            if (this.LocalizedFontProvider == null)
            {
                return;
            }

            if (!Enabled)
            {
                return;
            }

            bool success = false;
            TextMeshPro textMeshPro = GetComponent<TextMeshPro>();
            MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
            if (textMeshPro != null && meshRenderer != null)
            {
                LocalizedFontProvider.SetLocalizedFont(textMeshPro, meshRenderer);
                success = true;
            }

            TextMeshProUGUI textMeshProUGUI = GetComponent<TextMeshProUGUI>();
            if (textMeshProUGUI != null)
            {
                LocalizedFontProvider.SetLocalizedFont(textMeshProUGUI);
                success = true;
            }

            if (success)
            {
                // Disables this script so that it does nothing during Update.
                // We do this because once we set the font we should not need to do it anymore unless the language changes.
                enabled = false;
            }
        }
    }
}
