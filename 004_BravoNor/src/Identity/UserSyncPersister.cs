/*
 * Persists a User through the identity-based persister base class under the file name
 * "UserSyncInProgress".
 */
using BravoNor.Engine.Data;

namespace BravoNor.Identity
{
    public class UserSyncPersister : AbstractIdentityBasedPersister<User>
    {
        protected override string GetFileName()
        {
            return "UserSyncInProgress";
        }
    }
}
