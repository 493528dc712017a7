/*
 * Builds the identifier string from a persisted UnityEditorIdentity. It creates and writes a new
 * identity when the stored one has no base, and joins base and suffix with a hyphen. The suffix is
 * the current UTC time from DateTimeFactory in the pattern shown. GenerateNewIdentifier always
 * makes a new identity and writes it, replacing the stored one.
 */
using BravoNor.Utilities;

namespace BravoNor.Identity
{
    public class UnityEditorIdentityGenerator
    {
        [Inject]
        public UnityEditorIdentityPersister UnityEditorIdentityPersister { private get; set; }

        [Inject]
        public DateTimeFactory DateTimeFactory { private get; set; }

        public string GetExistingOrGenerateNewIdentifier()
        {
            // LoadOrCreate supplies an identity even when none was saved, which is why only Base
            // is checked.
            UnityEditorIdentity identity = UnityEditorIdentityPersister.LoadOrCreate();

            if (string.IsNullOrEmpty(identity.Base))
            {
                identity = GenerateNewIdentity();
            }

            return FormatIdentity(identity);
        }

        private UnityEditorIdentity GenerateNewIdentity()
        {
            UnityEditorIdentity identity = new UnityEditorIdentity
            {
                Base = GenerateNewBase(),
                Suffix = GenerateNewSuffix()
            };

            UnityEditorIdentityPersister.Write(identity);

            return identity;
        }

        private string GenerateNewBase()
        {
            return string.Empty;
        }

        private string GenerateNewSuffix()
        {
            return DateTimeFactory.UtcNow().ToString("yyyyMMdd-hhmmss");
        }

        private string FormatIdentity(UnityEditorIdentity identity)
        {
            return string.Format("{0}-{1}", identity.Base, identity.Suffix);
        }

        public string GenerateNewIdentifier()
        {
            // Skips the stored-identity check and overwrites it.
            return FormatIdentity(GenerateNewIdentity());
        }
    }
}
