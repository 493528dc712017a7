/*
 * Shows a feature-unlock toast for the injected ToastArguments. The decider's setter fills the
 * message and image name from the id, and the message is localized. A
 * FeatureUnlockToastLoadableScreen built for the named prefab then replaces the current screen
 * with a fade.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Utilities;

namespace BravoNor.Quests
{
    public class ShowFeatureUnlockToastScreenCommand : HeroesCommand
    {
        [Inject]
        public ToastArguments ToastArgs { private get; set; }

        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public FeatureUnlockToastLoadableScreen Screen { private get; set; }

        [Inject]
        public ToastMessageAndImageNameDecider MessageSourceDecider { private get; set; }

        [Inject]
        public LocalizationMapper LocalizationMapper { private get; set; }

        public override void Execute()
        {
            // This must run before Message and ImageName are read, because the setter writes both
            // fields into ToastArgs.
            SetMessageAndImageNameById(ToastArgs);
            Screen.ToastMessage = LocalizationMapper.TranslateString(ToastArgs.Message);
            Screen.ToastImageName = ToastArgs.ImageName;
            
            SetPrefabArguments(ToastArgs.PrefabName);
            Screen.ScreenConfig = new ScreenConfig {UseFade = true};
            ScreenLoader.ReplaceScreenAsync(Screen);
        }

        private void SetPrefabArguments(string screen)
        {
            Screen.Name = screen;
            Screen.PrefabPaths.Add(string.Format("Prefabs/UI/{0}", screen));
        }

        private void SetMessageAndImageNameById(ToastArguments args)
        {
            ToastArgumentSetter setter = MessageSourceDecider.Decide(args);
            setter.Set(args);
        }
    }
}
