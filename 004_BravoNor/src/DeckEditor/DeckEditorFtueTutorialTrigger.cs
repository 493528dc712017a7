/*
 * Supplies fixed answers to the tutorial trigger interface: it always triggers, reports a count of
 * zero, names no unlock quest and is tied to the HasSeenTeamBuilderTutorial tag with the debug
 * seen-tag bypass off. Only the view path varies, and it is set once at construction.
 */
using BravoNor.Engine.Data;
using BravoNor.Tutorial;

namespace BravoNor.DeckEditor
{
    public class DeckEditorFtueTutorialTrigger : TutorialTrigger 
    {
        private readonly string TutorialViewPath; 
        public DeckEditorFtueTutorialTrigger( string tutorialViewPath)
        {
            TutorialViewPath = tutorialViewPath;
        }
        
        public string GetTutorialViewPath()
        {
            return TutorialViewPath;
        }

        public bool ShouldTrigger()
        {
            return true;
        }

        public int GetTriggerCount()
        {
            return 0;
        }

        public string GetFeatureUnlockQuestId()
        {
            return string.Empty;
        }

        public UserTag GetTutorialTag()
        {
            return UserTag.HasSeenTeamBuilderTutorial;
        }

        public bool IsDebugIgnoreSeenTag()
        {
            return false;
        }
    }
}
