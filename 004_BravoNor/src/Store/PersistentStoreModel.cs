namespace BravoNor.Store {
    /// <summary>
    /// Shared state that ShowStoreCommand reads to tell a store that is open, loading, or absent.
    /// </summary>
    public class PersistentStoreModel {
        // *******************************************************************
        /// <summary>
        /// True if the store screen has been loaded and has not been removed via remove prefab.
        /// </summary>
        public bool PersistentStoreVisible;
        /// <summary>
        /// True if we've requested the store screen to be loaded (via a remove prefab path) but have not yet completed loading.
        /// </summary>
        public bool IsLoading;
        // *******************************************************************
    }
}
