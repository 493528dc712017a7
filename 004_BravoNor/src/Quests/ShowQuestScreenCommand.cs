/*
 * Overlays either the quest screen or, when HeroesQuestSettings reports quests disabled, the
 * ComingSoon screen. The top HUD hides the chat icon, shows silver and gem counts, and sets
 * DisallowInteraction. A new signal is attached to the screen, so QuestScreenIsVisibleSignal is
 * dispatched once the screen becomes visible.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.UI;
using strange.extensions.signal.impl;

namespace BravoNor.Quests
{
    public class ShowQuestScreenCommand : HeroesCommand
    {
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public HeroesQuestSettings HeroesQuestSettings { private get; set; }

        [Inject]
        public QuestScreenIsVisibleSignal QuestScreenIsVisibleSignal { private get; set; }

        [Inject]
        public PrefabListLoadableScreen Screen { private get; set; }

        public override void Execute()
        {
            // One name serves as both prefab path and screen name, for example
            // Prefabs/UI/QuestScreen when quests are enabled.
            string screenName = HeroesQuestSettings.IsQuestsEnabled() ? "QuestScreen" : "ComingSoon";
            string screenString = "Prefabs/UI/" + screenName;
            
            Screen.PrefabPaths.Add(screenString);
            Screen.Name = screenName;
            Screen.OnVisibleSignal = new Signal();
            Screen.OnVisibleSignal.AddListener(HandleOnVisible);
            Screen.ScreenConfig = new ScreenConfig
            {
                HudConfig = new TopHudConfig
                {
                    ShowChatIcon = false,
                    ShowSilverCount = true,
                    ShowGemCount = true,
                    DisallowInteraction = true
                },
                UseFade = true
            };

            ScreenLoader.OverlayScreenAsync(Screen);
        }

        private void HandleOnVisible()
        {
            QuestScreenIsVisibleSignal.Dispatch();
        }
    }
}
