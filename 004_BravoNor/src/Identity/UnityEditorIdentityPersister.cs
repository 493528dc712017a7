/*
 * Reads and writes the UnityEditorIdentity as JSON under a fixed relative path.
 */
using BravoNor.Utilities;

namespace BravoNor.Identity
{
    public class UnityEditorIdentityPersister : GenericJsonPersister<UnityEditorIdentity>
    {
        private const string RELATIVE_PATH = "/UnityEditorIdentity";

        public UnityEditorIdentityPersister() : base(RELATIVE_PATH)
        {
        }
    }
}
