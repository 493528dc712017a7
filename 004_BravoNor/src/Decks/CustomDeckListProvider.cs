/*
 * Declares reading all custom deck lists and clearing them with persistence.
 */
using BravoNor.Engine.Data;

namespace BravoNor.Decks
{
    public interface CustomDeckListProvider
    {
        CustomDeckListCollection GetAllDeckLists();
        void ClearAllDecksAndPersist();
    }
}
