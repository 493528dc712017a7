/*
 * Keeps the unsynced user changes in memory, backed by UserDeltaPersister. It loads them once and
 * migrates them on first use.
 */
namespace BravoNor.Identity
{
    public class UserDeltaHolder
    {
        [Inject]
        public UserDeltaPersister UserDeltaPersister { private get; set; }

        [Inject]
        public UserMigrationUtil UserMigrationUtil { private get; set; }

        private Engine.Data.User UserDelta;

        public virtual bool NeedsSync()
        {
            return GetOrCreateUserDelta().NeedsSync();
        }

        public virtual Engine.Data.User GetUserDelta()
        {
            return GetOrCreateUserDelta();
        }

        public virtual void ClearDelta()
        {
            // Replaces the cached delta with an empty User and persists it, so a reload also sees
            // no changes.
            UserDelta = new Engine.Data.User();
            UserDeltaPersister.Write(UserDelta);
        }

        public virtual void Save()
        {
            UserDeltaPersister.Write(GetOrCreateUserDelta());
        }

        private Engine.Data.User GetOrCreateUserDelta()
        {
            // Loaded once, and every call after that uses the cached instance.
            if (UserDelta != null)
            {
                return UserDelta;
            }

            UserDelta = UserDeltaPersister.LoadOrCreate();
            // The migrated form is written back only when migration changed something.
            if (UserMigrationUtil.MigrateVersion(UserDelta))
            {
                Save();
            }

            return UserDelta;
        }
    }
}
