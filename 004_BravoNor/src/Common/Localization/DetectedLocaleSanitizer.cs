/*
 * Maps a detected locale onto one the game can display. A locale whose culture code the
 * LanguageSupporter accepts is returned unchanged. Otherwise its language part is looked up in a
 * fixed table of default regional locales, and anything still unmatched falls back to US English.
 * LanguageSupporter and ChannelLogger are property-injected, so injection must have run before
 * GetSanitizedLocale is called.
 */
using System.Collections.Generic;
using BravoNor.Engine;

namespace BravoNor.Common.Localization
{
    public class DetectedLocaleSanitizer : IDetectedLocaleSanitizer
    {
        private const string ENGLISH_LANGUAGE_CODE = "en";
        private const string PORTUGUESE_LANGUAGE_CODE = "pt";
        private const string FRENCH_LANGUAGE_CODE = "fr";
        private const string JAPANESE_LANGUAGE_CODE = "ja";
        private const string ITALIAN_LANGUAGE_CODE = "it";
        private const string KOREAN_LANGUAGE_CODE = "ko";
        private const string KOREAN_LANGUAGE_WITH_SCRIPT_CODE = "ko-Kore";
        private const string GERMAN_LANGUAGE_CODE = "de";
        private const string UNSPECIFIED_CHINESE_LANGUAGE_CODE = "zh";
        private const string TRADITIONAL_CHINESE_LANGUAGE_CODE = "zh-Hant";
        private const string SIMPLIFIED_CHINESE_LANGUAGE_CODE = "zh-Hans";
        private const string RUSSIAN_LANGUAGE_CODE = "ru";
        private const string SPANISH_LANGUAGE_CODE = "es";
        
        /// <summary>
        /// Keys use the dictionary's default ordinal, case-sensitive comparer, so "EN" would miss
        /// the "en" entry. Several keys can share one locale: "ko" and "ko-Kore" both give Korea,
        /// and "zh" and "zh-Hans" both give China.
        /// </summary>
        private readonly Dictionary<string, DetectedLocale> DefaultLanguageLocaleMappings;

        public DetectedLocaleSanitizer()
        {
            DefaultLanguageLocaleMappings = new Dictionary<string, DetectedLocale>
            {
                { ENGLISH_LANGUAGE_CODE, DetectedLocale.EnglishUnitedStatesLocale },
                { PORTUGUESE_LANGUAGE_CODE, DetectedLocale.PortugueseBrazilLocale },
                { FRENCH_LANGUAGE_CODE, DetectedLocale.FrenchFranceLocale },
                { JAPANESE_LANGUAGE_CODE, DetectedLocale.JapaneseJapanLocale },
                { ITALIAN_LANGUAGE_CODE, DetectedLocale.ItalianItalyLocale },
                { KOREAN_LANGUAGE_CODE, DetectedLocale.KoreanKoreaLocale },
                { KOREAN_LANGUAGE_WITH_SCRIPT_CODE, DetectedLocale.KoreanKoreaLocale },
                { GERMAN_LANGUAGE_CODE, DetectedLocale.GermanGermanyLocale },
                { UNSPECIFIED_CHINESE_LANGUAGE_CODE, DetectedLocale.ChineseChinaLocale },
                { SIMPLIFIED_CHINESE_LANGUAGE_CODE, DetectedLocale.ChineseChinaLocale },
                { TRADITIONAL_CHINESE_LANGUAGE_CODE, DetectedLocale.ChineseTaiwanLocale },
                { RUSSIAN_LANGUAGE_CODE, DetectedLocale.RussianRussiaLocale },
                { SPANISH_LANGUAGE_CODE, DetectedLocale.SpanishSpainLocale },
            };
        }

        [Inject]
        public LanguageSupporter LanguageSupporter { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }
        
        public DetectedLocale GetSanitizedLocale(DetectedLocale sourceLocale)
        {
            // The support check comes first, so a supported regional variant keeps its own region
            // instead of being replaced by the table's default for its language.
            if (LanguageSupporter.IsLanguageSupported(sourceLocale.GetCultureCode()))
            {
                return sourceLocale;
            }
            
            ChannelLogger.LogVerbose("LOC", $"Finding best compatible language for detected locale of {sourceLocale.GetCultureCode()}.");
            
            // Example: pt-PT is unsupported, its Language "pt" is found, and
            // PortugueseBrazilLocale comes back. Script-qualified keys such as zh-Hant match only
            // when Language itself holds that form. The mapped locale is returned without a second
            // support check.
            if (DefaultLanguageLocaleMappings.ContainsKey(sourceLocale.Language))
            {
                ChannelLogger.LogVerbose("LOC", $"Best compatible language for detected locale {sourceLocale.GetCultureCode()} is {DefaultLanguageLocaleMappings[sourceLocale.Language].GetCultureCode()}.");
                
                return DefaultLanguageLocaleMappings[sourceLocale.Language];
            }
            
            // Reached for any language missing from the table, including an empty one. The warning
            // records that the detected language was replaced outright by en-us.
            ChannelLogger.LogWarning("LOC", $"Couldn't find default locale mapping for {sourceLocale.GetCultureCode()} so defaulting to en-us.");
            return DetectedLocale.EnglishUnitedStatesLocale;
        }
    }
}
