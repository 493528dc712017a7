/*
 * Validates names loosely: any whole name passes, and a typed character passes if it is a letter,
 * digit, hyphen, underscore or space.
 */
using System.Collections.Generic;

namespace IxlaRia {
    public class FacebookNameValidatorService : NameValidatorService {
        
        private static readonly List<char> AcceptedCharacters = new List<char>{
            '-', '_', ' '
        };
        
        /// <summary>
        /// Returns true for every string, including null or empty.
        /// </summary>
        public override bool IsNameValid(string text) {
            return true;
        }

        public override bool IsCharacterValid(char addedChar) {
            if (char.IsLetterOrDigit(addedChar)) {
                return true;
            }

            if (AcceptedCharacters.Contains(addedChar)) {
                return true;
            }

            return false;
        }
    }
}
