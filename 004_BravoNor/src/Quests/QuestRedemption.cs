/*
 * Visible only inside its assembly: one parameterless call that performs a redemption.
 */
namespace BravoNor.Quests
{
    internal interface QuestRedemption
    {
        void Redeem();
    }
}
