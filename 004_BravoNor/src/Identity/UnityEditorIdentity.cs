/*
 * Stored identity, made of a base and a suffix.
 */
namespace BravoNor.Identity
{
    public class UnityEditorIdentity
    {
        public string Base;
        public string Suffix;
    }
}
