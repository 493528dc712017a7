/*
 * Builds a named ScreenRequest for a loadable screen, attaches the injected context view, creates
 * the request's root object and copies the screen's fade setting.
 */
namespace BravoNor.Common
{
    using UnityEngine;
    using strange.extensions.context.api;

    public class ScreenRequestFactory
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject ContextView { private get; set; }

        public virtual ScreenRequest CreateScreen(LoadableScreen screen)
        {
            string screenName = screen.GetName();
            if (screenName == null)
            {
                screenName = "UnknownScreenName";
            }
            var request = new ScreenRequest
            {
                Request = screen,
                Name = screenName,
                ContextView = this.ContextView
            };
            // This runs after the initializer because root creation parents the new object under
            // ContextView.
            request.CreateRootGameObject(screenName);
            request.HasFade = screen.ScreenConfig.UseFade;
            return request;
        }
    }
}
