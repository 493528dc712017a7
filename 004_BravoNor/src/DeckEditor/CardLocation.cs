/*
 * Lists where a card can sit in the editor; Invalid is 0 and the default.
 */
namespace BravoNor.DeckEditor
{
    public enum CardLocation
    {
        Invalid,
        Superpower,
        Deck,
        Owned,
        Unowned
    }
}
