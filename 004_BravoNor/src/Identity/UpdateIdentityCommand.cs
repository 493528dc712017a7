/*
 * Requests an identity lookup and stores the first successful result in IdentityProvider. The
 * command retains itself until then.
 */
using BravoNor.Application;

namespace BravoNor.Identity
{
    public class UpdateIdentityCommand : TimedCommand
    {
        [Inject]
        public IdentityProvider IdentityProvider { private get; set; }

        [Inject]
        public IdentityFinderService IdentityFinderService { private get; set; }

        [Inject]
        public TryFindIdentitySignal TryFindIdentitySignal { private get; set; }

        protected override void OnExecute()
        {
            Retain();
            // Listeners are attached before the dispatch, because a finder can answer
            // synchronously inside the dispatch.
            IdentityFinderService.SuccessSignal.AddListener(HandleFinderSuccess);
            IdentityFinderService.FailureSignal.AddListener(HandleFinderFailure);
            TryFindIdentitySignal.Dispatch();
        }

        private void HandleFinderSuccess(IdentityAndToken finderResults)
        {
            IdentityProvider.SetIdentity(finderResults.Id, finderResults.Token);
            CleanupService();
        }

        /// <summary>
        /// A failure leaves the listeners attached and the command retained, so a later success is
        /// still handled.
        /// </summary>
        private void HandleFinderFailure()
        {

        }

        private void CleanupService()
        {
            IdentityFinderService.SuccessSignal.RemoveListener(HandleFinderSuccess);
            IdentityFinderService.FailureSignal.RemoveListener(HandleFinderFailure);
            Release();
        }
    }
}
