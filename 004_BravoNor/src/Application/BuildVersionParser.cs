/*
 * Packs a dotted version into one integer, three decimal digits per component, after dropping the
 * requested number of rightmost parts: "1.2.3" excluding one gives 1*1000+2 = 1002. An empty
 * string gives 0, and a non-numeric part makes int.Parse throw.
 */
using System;

namespace BravoNor.Application {
    public class BuildVersionParser {
        public static int ConvertVersionStringToInt( string buildVersion, int rightmostVersionComponentsToExclude ) {
            int rank = 0;
            var charsToSplitOn = new char[] { '.' };
            var components = buildVersion.Split(charsToSplitOn, StringSplitOptions.RemoveEmptyEntries);

            for (int ii = 0; ii < components.Length - rightmostVersionComponentsToExclude; ++ii) {
                string component = components[ii];
                int componentValue = int.Parse(component);
                rank *= 1000;
                rank += componentValue;
            }
            return rank;
        }
    }
}
