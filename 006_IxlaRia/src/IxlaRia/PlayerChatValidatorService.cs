namespace IxlaRia {
    // Class that is used only in the chat. Nothing related to friends.
    // Used for validating when a player types a character. (Not validation players name)
    public class PlayerChatValidatorService {
        /// <summary>
        /// A character outside the basic plane arrives as two surrogate halves, so rejecting each
        /// half blocks the whole character.
        /// </summary>
        public bool IsCharacterValid(char addedChar) {
            // Surrogate pairs are splitted into two chars.
            // If we get high or low surrogate char we don't want to accept it.
            if (char.IsHighSurrogate(addedChar) || char.IsLowSurrogate(addedChar)) {
                return false;
            }
            
            return true;
        }
    }
}
