/*
 * Gives the local data object and persists it, optionally after resetting it.
 */
using BravoNor.Engine.Data;

namespace BravoNor.LocalDataStore
{
    public interface LocalDataProvider
    {
        LocalData GetLocalData();

        void PersistLocalData();

        void ResetAndPersistLocalData();
    }
}
