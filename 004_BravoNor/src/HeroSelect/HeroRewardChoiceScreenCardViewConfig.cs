/*
 * Identifies one card load: the card's id and its position in the batch.
 */
namespace BravoNor.HeroSelect
{
    public class HeroRewardChoiceScreenCardViewConfig
    {
        public int CardId;
        public int CardIndex;
    }
}
