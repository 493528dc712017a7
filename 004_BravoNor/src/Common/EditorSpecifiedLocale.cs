using BravoNor.Common.Localization;
using UnityEngine;

namespace BravoNor.Common
{
    // We might need this when we're trying to localize the game which cannot read the device setting, e.g desktop
    public class EditorSpecifiedLocale : MonoBehaviour
    {
        /// <summary>
        /// Default locale used where the device locale cannot be read.
        /// </summary>
        public string LanguageCode = "en";
        public string CountryCode = "us";
    }
}
