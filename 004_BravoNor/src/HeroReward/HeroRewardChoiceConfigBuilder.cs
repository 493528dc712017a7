/*
 * Builds a HeroRewardChoiceConfig for one of the four reward choices.
 */
using BravoNor.Engine;

namespace BravoNor.HeroReward
{
    public interface HeroRewardChoiceConfigBuilder
    {
        HeroRewardChoiceConfig Build(HeroRewardChoice heroRewardChoice);
    }
}
