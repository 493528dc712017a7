namespace BravoNor.Core.Data
{
    /// <summary>
    /// Counts cards crafted (AddCards) or recycled (LiquidateCards).
    /// </summary>
    public class CraftCardsQuestEventConfig : QuestEventConfig
    {
        public int Count = 1;
        public CraftTransactionType TransactionType;

        public override int GetGoal()
        {
            return Count;
        }
    }
}
