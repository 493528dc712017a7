/*
 * Validates player names by length only and typed characters by kind. IsNameValid and
 * IsCharacterValid are separate checks, so a caller needs both to cover the length and the content
 * of a name.
 */
using System.Collections.Generic;

namespace IxlaRia {
    public class PlayerNameValidatorService : NameValidatorService {
        /// <summary>
        /// Inclusive bounds: with 4 and 15, "abc" fails, "abcd" passes and a 16-character name
        /// fails.
        /// </summary>
        public int MinLength = 4;
        public int MaxLength = 15;
        
        private static readonly List<char> AcceptedCharacters = new List<char>{
            '-', '_'
        };
        
        /// <summary>
        /// Replaces both bounds; names are then checked against the new inclusive range.
        /// </summary>
        public void SetValidRange(int min, int max) {
            MinLength = min;
            MaxLength = max;
        }

        /// <summary>
        /// Checks only length, so characters outside the accepted set still pass here.
        /// </summary>
        public override bool IsNameValid(string text) {
            // Check string length
            if (string.IsNullOrEmpty(text)) {
                return false;
            }
            if (text.Length < MinLength || text.Length > MaxLength) {
                return false;
            }
            return true;
        }
        
        public override bool IsCharacterValid(char addedChar) {
            // Accepts Unicode letters and digits, e.g. 'é', not only ASCII.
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
