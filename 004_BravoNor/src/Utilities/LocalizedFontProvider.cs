/*
 * Swaps TextMeshPro fonts and materials for the current language. Init records the supported
 * languages. Only if the device language is among them does it load that language's font and every
 * material named in a shared resource list, then mark itself initialized. The SetLocalizedFont
 * overloads do nothing until then. Afterwards they assign the language font and pick the loaded
 * material whose name matches the text's current material, falling back to the default material.
 */
using TMPro;
using UnityEngine;
using BravoNor.Common;
using BravoNor.Game;

namespace BravoNor.Utilities
{
    public class LocalizedFontProvider
    {
        [Inject]
        public LocaleProvider LocaleProvider { private get; set; }
        
        [Inject]
        public ResourceLoader Loader { private get; set; }

        [Inject]
        public ILanguageCodeCorrector LanguageCodeCorrector { private get; set; }

        /// <summary>
        /// IsValidLanguage iterates this array, so Init must set it first.
        /// </summary>
        public string[] CurrentValidLanguages;

        private readonly System.Collections.Generic.List<Material> CurrentLanguageMaterials = new System.Collections.Generic.List<Material>();
        private TextMeshProFont CurrentLanguageFont;
        private Material DefaultMaterial;
        /// <summary>
        /// Set only after a successful load. An unsupported language leaves it false, so a later
        /// Init call tries again with its new list.
        /// </summary>
        private bool IsInitialized = false;

        /// <summary>
        /// {0} is the corrected language code, so Chinese for CN or SG resolves under the "cn"
        /// folder.
        /// </summary>
        private const string FONT_PATH_TEMPLATE = "Localization/{0}/Cafeteria Black SDF FontAsset";
        /// <summary>
        /// {0} is the corrected language code and {1} is a material name from the resource list.
        /// </summary>
        private const string MATERIAL_PATH_TEMPLATE = "Localization/{0}/{1}";
        private const string MATERIAL_LIST_ASSET = "Localization/SDFFontMaterials";
        private const string MATERIAL_DEFAULT_NAME = "Cafeteria Black SDF";

        public void Init(string[] languages)
        {
            // A second Init after success is ignored, even with a different language list.
            if (IsInitialized)
            {
                return;
            }

            CurrentValidLanguages = languages;
            if (!IsValidLanguage())
            {
                return;
            }

            LoadFont();
            LoadMaterials();
            IsInitialized = true;
        }

        public void SetLocalizedFont(TextMeshPro textMeshPro, MeshRenderer meshRenderer)
        {
            if (!IsInitialized)
            {
                return;
            }

            // Only the first material slot is considered; a renderer without one is left
            // untouched.
            if (meshRenderer == null || meshRenderer.materials.Length == 0 || meshRenderer.materials[0] == null)
            {
                return;
            }
            
            Material material = GetMaterial(meshRenderer.materials[0]);
            if (CurrentLanguageFont != null)
            {
                textMeshPro.font = CurrentLanguageFont;
                // A text whose material has no match, or no material at all, gets DefaultMaterial.
                // That stays null if no listed material carries the default name.
                if (material == null)
                {
                    material = DefaultMaterial;
                }
                // The renderer ends up with exactly one material, and any other slots are dropped.
                meshRenderer.materials = new Material[1] { material };
                textMeshPro.UpdateMeshPadding();
            }
        }

        public void SetLocalizedFont(TextMeshProUGUI textMeshProUgui)
        {
            if (!IsInitialized)
            {
                return;
            }

            Material material = GetMaterial(textMeshProUgui.fontSharedMaterial);
            if (CurrentLanguageFont != null)
            {
                textMeshProUgui.font = CurrentLanguageFont;
                if (material == null)
                {
                    material = DefaultMaterial;
                }
                textMeshProUgui.fontMaterial = material;
                // Both the instance and the shared material are set to the same object.
                textMeshProUgui.fontSharedMaterial = material;
                textMeshProUgui.UpdateMeshPadding();
            }
        }

        public bool IsValidLanguage()
        {
            foreach (string language in CurrentValidLanguages)
            {
                // Case is ignored, but the raw locale code is compared, not the corrected one, so
                // "zh" must be in the list for Chinese.
                if (language.Equals(LocaleProvider.GetLanguageCode(), System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        private void LoadMaterials()
        {
            var materialList = Loader.LoadResource<ResourceListAsset>(MATERIAL_LIST_ASSET);

            foreach (string materialName in materialList.ResourceNames)
            {
                string materialNamePath = string.Format(MATERIAL_PATH_TEMPLATE, LanguageCodeCorrector.GetCorrectedLanguageCode(), materialName);
                Material mat = Loader.LoadResource<Material>(materialNamePath);
                CurrentLanguageMaterials.Add(mat);
                
                // The default is matched on the loaded asset's own name, not on the listed name.
                if (mat.name == MATERIAL_DEFAULT_NAME)
                {
                    DefaultMaterial = mat;
                }
            }
        }

        private void LoadFont()
        {
            string fontPath = string.Format(FONT_PATH_TEMPLATE, LanguageCodeCorrector.GetCorrectedLanguageCode());
            CurrentLanguageFont = Loader.LoadResource<TextMeshProFont>(fontPath);
        }

        private Material GetMaterial(Material input)
        {
            if (null == input)
            {
                return null;
            }

            // Suffixes are stripped before matching: "Title Material (Instance)" becomes "Title"
            // and matches a loaded material named "Title".
            string materialName = SanitizeName(input.name);
            foreach (Material mat in CurrentLanguageMaterials)
            {
                if (mat.name == materialName)
                {
                    return mat;
                }
            }
            return null;
        }

        private string SanitizeName(string input)
        {
            return input.Replace(" (Instance)", string.Empty).Replace(" Material", string.Empty);
        }
    }
}
