/*
 * Inspector-set quest step whose ToQuestEventConfig copies the required Count (default 1) and the
 * chosen CraftTransactionType into a new CraftCardsQuestEventConfig, giving one config per call.
 */
using BravoNor.Core.Data;
using UnityEngine;

namespace BravoNor.Quests
{
    [AddComponentMenu("Quest - Crafting :: Craft Cards")]
    public class CraftCardsQuestEventComponent : QuestEventDataComponent
    {
        public int Count = 1;
        public CraftTransactionType TransactionType;

        public override QuestEventConfig ToQuestEventConfig()
        {
            return new CraftCardsQuestEventConfig
            {
                Count = Count,
                TransactionType = TransactionType
            };
        }
    }
}
