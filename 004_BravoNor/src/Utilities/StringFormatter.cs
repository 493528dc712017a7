/*
 * Formats numbers and dates with the culture supplied by the injected LocaleProvider.
 * FormatAsStoreNumber accepts only whole numbers parsed in the invariant culture, with commas
 * allowed as thousands separators, and regroups them in the locale's style.
 */
using System;
using System.Globalization;
using BravoNor.Engine;
using BravoNor.Common;

namespace BravoNor.Utilities
{
    public class StringFormatter
    {
        [Inject]
        public LocaleProvider LocaleProvider { private get; set; }

        public string FormatAsStoreNumber(string input)
        {
            int value;

            if (Int32.TryParse(input, NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value))
            {
                // Remove decimal and trailing 00.
                NumberFormatInfo numberFormat = (NumberFormatInfo)LocaleProvider.GetCultureInfo().NumberFormat.Clone();
                // The clone lets the format be changed without touching the culture's own,
                // possibly read-only, format; e.g. "1,234,567" comes back as "1.234.567" under a
                // German locale instead of "1.234.567,00".
                numberFormat.NumberDecimalDigits = 0;
                return value.ToString("N", numberFormat);
            }

            // Input that fails the parse is returned as given, e.g. "12.5", "-5" or " 7", since
            // the styles allow neither a decimal point, a sign nor surrounding spaces.
            return input;
        }

        public string FormatDate(DateTime input, string dateFormatString)
        {
            CultureInfo currentCultureInfo = LocaleProvider.GetCultureInfo();
            string date = input.ToString(dateFormatString, currentCultureInfo);

            return date;
        }
    }
}
