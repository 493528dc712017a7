/*
 * Returns the locale's language code, except that Chinese ("zh" in any case) with country CN or SG
 * becomes "cn". Other countries keep the code exactly as reported.
 */
namespace BravoNor.Utilities
{
    public class LanguageCodeCorrector : ILanguageCodeCorrector
    {
        [Inject]
        public BravoNor.Common.LocaleProvider LocaleProvider { private get; set; }
        
        public string GetCorrectedLanguageCode()
        {
            var language = LocaleProvider.GetLanguageCode();

            // Other languages skip the country lookup entirely.
            if ("zh" == language.ToLowerInvariant())
            {
                string country = LocaleProvider.GetCountryCode().ToLowerInvariant();

                switch (country)
                {
                    case "cn":
                    case "sg":
                        language = "cn";
                        break;        
                }
            }
            
            return language;
        }
    }
}
