/*
 * Builds locale-specific addresses for legal documents. The caller picks a document kind, and the
 * matching format string receives a code from the locale provider in its single placeholder. The
 * filled-in string is returned for the caller to open.
 */
using System;
using BravoNor.LocalDataStore;

namespace PvZ.SettingsScreen
{
    public class LegalUrlBuilder
    {
        public enum LegalWebDoc
        {
            Eula,
            Tos,
            Privacy,
        }

        /// <summary>
        /// Each template has one {0} slot, which takes the code from GetCountryLanguageCode;
        /// nothing else in the string depends on the locale.
        /// </summary>
        private const string EULA = "http://legal.example/legalapp/mobileeula/US/{0}/GM/";
        private const string IOS_EULA = "http://legal.example/legalapp/mobileeula/US/{0}/OTHER";
        private const string TOS = "http://legal.example/legalapp/WEBTERMS/US/{0}/PC/";
        private const string PRIVACY = "http://legal.example/legalapp/WEBPRIVACY/US/{0}/PC/";

        public static string GetLegalDocUrl(LegalWebDoc docType, BravoNor.Common.LocaleProvider localeProvider)
        {
            switch (docType)
            {
                case LegalWebDoc.Eula:
                    return GetEulaUrl( localeProvider );
                case LegalWebDoc.Tos:
                    return GetTosUrl( localeProvider );
                case LegalWebDoc.Privacy:
                    return GetPrivacyUrl( localeProvider );
                default:
                    // Any value outside the three declared members, such as a cast integer, throws
                    // rather than producing an address.
                    throw new ArgumentOutOfRangeException("docType", docType, null);
            }
        }

        private static string GetEulaUrl(BravoNor.Common.LocaleProvider localeProvider)
        {
            return string.Format(EULA, GetCountryLanguageCode(localeProvider));
        }

        private static string GetIosEulaUrl(BravoNor.Common.LocaleProvider localeProvider)
        {
            return string.Format(IOS_EULA, GetCountryLanguageCode(localeProvider));
        }

        private static string GetTosUrl(BravoNor.Common.LocaleProvider localeProvider)
        {
            return string.Format(TOS, GetCountryLanguageCode(localeProvider));
        }

        private static string GetPrivacyUrl(BravoNor.Common.LocaleProvider localeProvider)
        {
            return string.Format(PRIVACY, GetCountryLanguageCode(localeProvider));
        }

        /// <summary>
        /// The country code decides first: mx and br pass through unchanged, pt is sent to br and
        /// cn becomes sc. Every other country falls back to the language code. Example: country de
        /// with language de gives de, while country pt with language pt gives br.
        /// </summary>
        private static string GetCountryLanguageCode(BravoNor.Common.LocaleProvider localeProvider)
        {
            switch ( localeProvider.GetCountryCode() )
            {
                //These country codes are not supported by the eula url, so special-case them
                case "mx":
                    return "mx";
                case "br":
                    return "br";
                case "pt":
                    return "br";
                case "cn":
                    return "sc";
                default:
                    return localeProvider.GetLanguageCode();
            }
        }
    }
}
