/*
 * Builds the text lines of a debug detail list describing the current locale: country code,
 * language code and culture name from the locale provider, plus the local currency from stored
 * local data. Both providers come in through the constructor and are queried again on every
 * GetDetails call.
 */
using BravoNor.Common;
using BravoNor.LocalDataStore;
using System.Collections.Generic;

namespace BravoNor.Utilities
{
    public class LocaleDetailListDebugEntryNode : DetailListDebugEntryNode
    {
        private readonly LocaleProvider LocaleProvider;
        private readonly LocalDataProvider LocalDataProvider;

        public LocaleDetailListDebugEntryNode(
            LocaleProvider localeProvider,
            LocalDataProvider localDataProvider)
        {
            this.LocaleProvider = localeProvider;
            this.LocalDataProvider = localDataProvider;
        }

        public override IList<string> GetDetails()
        {
            List<string> details = new List<string>();

            details.Add(string.Format("Country Code: {0}", LocaleProvider.GetCountryCode()));
            details.Add(string.Format("Language Code: {0}", LocaleProvider.GetLanguageCode()));
            details.Add(string.Format("Culture Name: {0}", LocaleProvider.GetCultureInfo().Name));
            // Shows "Unknown" only when the stored currency is null; an empty string prints as
            // empty.
            details.Add(string.Format("Local Currency: {0}", LocalDataProvider.GetLocalData().LocalCurrency ?? "Unknown"));

            return details;
        }
    }
}
