using System;
using UnityEngine;

namespace IxlaRia
{
    /// <summary>
    /// The app's localization, through the delegates it sets.
    /// </summary>
    public interface ILocalizer
    {
        void SetLocalizerDelegates(LocalizerDelegates delegates);

        bool HasLocalization(string key);

        string GetLocalizedString(string key);

        string GetLocalizedStringSafe(string key);

        string GetLocalizedNumber(int value);

        /// <summary>
        /// The format parameter chooses how the date is written.
        /// </summary>
        string GetLocalizedDate(DateTime date, string dateTimeFormatParameter);

        /// <summary>
        /// Applies localized text to the hierarchy under rootObject.
        /// </summary>
        void UpdateLocalizedStrings(GameObject rootObject);
    }
}
