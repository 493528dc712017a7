/*
 * Identity finder that fails a set number of times before it succeeds, using a locally generated
 * identifier. For example, with FailuresBeforeSucceeding at 2, the first two calls dispatch
 * FailureSignal and the third dispatches SuccessSignal. Both signals are dispatched within
 * FindIdentity itself.
 */
namespace BravoNor.Identity
{
    public class UnityEditorIdentityFinderService : IdentityFinderService
    {
        private const string EDITOR_IDENTITY_TOKEN = "EditorUseOnly";

        [Inject]
        public UnityEditorIdentityProviderComponent UnityEditorIdentityProviderComponent { private get; set; }

        [Inject]
        public UnityEditorIdentityGenerator UnityEditorIdentityGenerator { private get; set; }

        private int NumberOfFailuresRemaining;

        [PostConstruct]
        public void Init()
        {
            // Read once at construction, so later changes to the component do not affect this
            // instance.
            NumberOfFailuresRemaining = UnityEditorIdentityProviderComponent.FailuresBeforeSucceeding;
        }

        public override void FindIdentity()
        {
            if (NumberOfFailuresRemaining <= 0)
            {
                SuccessSignal.Dispatch(new IdentityAndToken
                {
                    Id = UnityEditorIdentityGenerator.GetExistingOrGenerateNewIdentifier(),
                    Token = EDITOR_IDENTITY_TOKEN
                });
            }
            else
            {
                NumberOfFailuresRemaining--;
                FailureSignal.Dispatch();
            }
        }

        public override string GetCurrentAuthToken()
        {
            // Returns the same token that successful lookups carry.
            return EDITOR_IDENTITY_TOKEN;
        }
    }
}
