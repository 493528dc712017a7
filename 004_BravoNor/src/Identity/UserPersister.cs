/*
 * Two identity-based persisters of User that differ only in file name: one holds the user and one
 * holds pending changes.
 */
using BravoNor.Engine.Data;

namespace BravoNor.Identity
{
    public class UserPersister : AbstractIdentityBasedPersister<User>
    {
        protected override string GetFileName()
        {
            return "User";
        }
    }

    public class UserDeltaPersister : AbstractIdentityBasedPersister<User>
    {
        protected override string GetFileName()
        {
            return "UserDelta";
        }
    }
}
