/*
 * Abstract contract for checking a whole name and a single typed character.
 */
namespace IxlaRia {
    public abstract class NameValidatorService {
        public abstract bool IsNameValid(string text);
        public abstract bool IsCharacterValid(char addedChar);

    }
}
