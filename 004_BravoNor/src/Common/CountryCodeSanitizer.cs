namespace BravoNor.Common
{
    public class CountryCodeSanitizer
    {
        public CountryCodeSanitizer()
        {
        }

        /// <summary>
        /// Lowercases, trims and keeps the first two characters, so " US " becomes "us". Input with
        /// fewer than two characters after trimming throws.
        /// </summary>
        public static string SanitizeCountryCode(string countryCode)
        {
            return countryCode.ToLowerInvariant().Trim().Substring(0, 2);
        }
    }
}
