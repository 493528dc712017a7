/*
 * Looks up localized strings by key. The dictionary is loaded lazily on the first HasKey or
 * TranslateString call, using the injected reader and the asset path from FilePaths. Reload
 * replaces the dictionary outright.
 */
using BravoNor.Application;
using System;
using System.Collections.Generic;

namespace BravoNor.Utilities
{
    public class LocalizationMapper
    {
        [Inject]
        public FilePaths FilePaths { private get; set; }

        [Inject]
        public LocalizedStringReader Reader { private get; set; }

        private Dictionary<string, string> LocalizedStrings = null;

        public virtual bool HasKey(string sourceKey)
        {
            if(null == LocalizedStrings)
            {
                LocalizedStrings = LoadLocalizedStrings();
            }

            return LocalizedStrings.ContainsKey(sourceKey);
        }

        public virtual string TranslateString(string sourceString)
        {
            if (null == LocalizedStrings)
            {
                LocalizedStrings = LoadLocalizedStrings();
            }

            string localizedString;
            bool localizedStringExists = LocalizedStrings.TryGetValue(sourceString, out localizedString);
            // A missing key comes back wrapped in markers, so "title" becomes "!#title#!" instead
            // of blank text.
            return localizedStringExists ? localizedString : "!#" + sourceString + "#!";
        }

        public void Reload()
        {
            LocalizedStrings = LoadLocalizedStrings();
        }

        public Dictionary<string, string> LoadLocalizedStrings()
        {
            // Any exception from the path lookup or the read yields an empty map, so later lookups
            // miss instead of throwing.
            try
            {
                string locStringFileName = FilePaths.GetLocalizedStringAssetPath();
                return Reader.ReadStrings(locStringFileName);
            }
            catch (Exception)
            {
                return new Dictionary<string, string>();
            }
        }
    }
}
