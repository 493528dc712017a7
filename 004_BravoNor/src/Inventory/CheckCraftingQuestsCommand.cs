/*
 * Applies out-of-game progress to crafting quest events. An event counts only when its
 * TransactionType equals the injected one, and it then advances by the injected StepSize instead
 * of the default 1. The cast in AdditonalClauses holds because the base class calls it only for
 * events that passed its type test.
 */
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Identity;
using BravoNor.Quests;
using BravoNor.Application;

namespace BravoNor.Inventory
{
    public class CheckCraftingQuestsCommand : CheckOutOfGameQuestCommand<CraftCardsQuestEventConfig>
    {
        [Inject]
        public int StepSize { private get; set; }

        [Inject]
        public CraftTransactionType TransactionType { private get; set; }

        protected override int GetQuestIncrement()
        {
            return StepSize;
        }

        protected override bool AdditonalClauses(QuestEventConfig questEvent)
        {
            return TransactionType == ((CraftCardsQuestEventConfig) questEvent).TransactionType;
        }
    }
}
