/*
 * Timed command that loads the local quest progression resource from a fixed path and sets it as
 * the active local progression in the injected quest settings.
 */
using BravoNor.Application;
using BravoNor.Quests;

namespace BravoNor.Utilities
{
    // ReSharper disable once InconsistentNaming
    public class LoadQuestSettingsCommand : TimedCommand
    {
        [Inject]
        public HeroesQuestSettings HeroesQuestSettings { private get; set; }

        [Inject]
        public ResourceLoader ResourceLoader { private get; set; }

        private const string QUEST_SETTINGS_PATH = "Quests/LocalQuestProgression";

        protected override void OnExecute()
        {
            var linearQuestProgression = ResourceLoader.LoadResource<BravoNor.Game.LinearQuestProgression>(QUEST_SETTINGS_PATH);
            HeroesQuestSettings.SetActiveLocalQuestProgression(linearQuestProgression);
        }
    }
}
