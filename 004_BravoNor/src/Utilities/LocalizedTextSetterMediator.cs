/*
 * Keeps a LocalizedTextSetter's text in step with its key. On registration it translates the
 * current key and subscribes to key changes; on removal it unsubscribes.
 */
using strange.extensions.mediation.impl;

namespace BravoNor.Utilities
{
    public class LocalizedTextSetterMediator : Mediator
    {
        [Inject]
        public LocalizedTextSetter View { private get; set; }

        [Inject]
        public LocalizationMapper LocalizationMapper { private get; set; }

        public override void OnRegister()
        {
            // The current key is shown once right away, because subscribing alone would show
            // nothing until the next key change.
            UpdateViewTextFromKey();
            View.OnKeyChanged += UpdateViewTextFromKey;
        }

        public override void OnRemove()
        {
            if (null != View)
            {
                View.OnKeyChanged -= UpdateViewTextFromKey;
            }
        }

        private void UpdateViewTextFromKey()
        {
            string locString = LocalizationMapper.TranslateString (View.Key);
            View.SetText (locString);
        }
    }
}
