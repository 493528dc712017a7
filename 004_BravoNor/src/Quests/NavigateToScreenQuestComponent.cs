/*
 * Internal quest step that wraps an Inspector-set ScreenName into a
 * NavigateToScreenQuestEventConfig. The name starts as an empty string rather than null.
 */
using BravoNor.Core.Data;
using UnityEngine;

namespace BravoNor.Quests
{
    [AddComponentMenu("Quest - Navigate To Screen")]
    internal class NavigateToScreenQuestComponent : QuestEventDataComponent
    {
        public string ScreenName = string.Empty;

        public override QuestEventConfig ToQuestEventConfig()
        {
            return new NavigateToScreenQuestEventConfig
            {
                ScreenName = ScreenName
            };
        }
    }
}
