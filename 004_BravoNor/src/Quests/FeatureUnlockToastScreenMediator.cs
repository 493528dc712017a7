/*
 * Mediates the feature unlock toast screen. On register it localizes the title, using the text
 * already in the widget as the key, and listens for the continue button. A press tells
 * GameOverFlowCoordinator the toast was shown. The listener is removed on OnRemove so a removed
 * mediator no longer reacts.
 */
using BravoNor.GameOver;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;

namespace BravoNor.Quests
{
    public class FeatureUnlockToastScreenMediator : Mediator
    {
        [Inject]
        public FeatureUnlockToastScreenView View { private get; set; }

        [Inject]
        public GameOverFlowCoordinator GameOverFlowCoordinator { private get; set; }

        [Inject]
        public LocalizationMapper LocalizationMapper { private get; set; }

        public override void OnRegister()
        {
            base.OnRegister();
            View.TitleText.text = LocalizationMapper.TranslateString(View.TitleText.text);
            View.OnContinueButtonClickedSignal.AddListener(HandleButtonPressed);
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnContinueButtonClickedSignal.RemoveListener(HandleButtonPressed);
        }

        public void HandleButtonPressed()
        {
            GameOverFlowCoordinator.FeatureUnlockToastShowed();
        }
    }
}
