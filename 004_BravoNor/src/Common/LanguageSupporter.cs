/*
 * Answers whether a language code is one of three supported locales, ignoring case, so EN-US
 * matches. The set is built in PostConstruct, after injection, so calling IsLanguageSupported
 * earlier, or with a null code, throws.
 */
using System.Collections.Generic;
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
    public class LanguageSupporter
    {
        private HashSet<string> LanguagesSupported;

        public LanguageSupporter()
        {
        }

        [PostConstruct]
        public void PostConstruct()
        {
            LanguagesSupported = new HashSet<string>
            {
               "en-us",
               "pt-br",
               "fr-ca"
            };
        }

        public virtual bool IsLanguageSupported(string languageCode)
        {
            return LanguagesSupported.Contains(languageCode.ToLowerInvariant());
        }
    }
}
