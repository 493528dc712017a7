/*
 * Describes one tutorial: whether it should trigger, a trigger count, the linked quest id, the
 * view path, the tag, and a debug flag for ignoring the seen tag.
 */
using BravoNor.Engine.Data;

namespace BravoNor.Tutorial
{
    public interface TutorialTrigger
    {
        bool ShouldTrigger();
        int GetTriggerCount();
        string GetFeatureUnlockQuestId();
        string GetTutorialViewPath();
        UserTag GetTutorialTag();
        bool IsDebugIgnoreSeenTag();
    }
}
