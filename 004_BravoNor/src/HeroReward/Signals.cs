/*
 * Signal types for the hero reward choice flow. The unlocked, complete and skipped signals carry
 * the choice config, and the unlocked one also carries a string; the others carry no data.
 */
using BravoNor.Core.Data;
using strange.extensions.signal.impl;

namespace BravoNor.HeroReward
{
    public class HeroRewardChoiceUnlockedSignal : Signal<HeroRewardChoiceConfig,string> { }
    public class HeroRewardChoiceCompleteSignal : Signal<HeroRewardChoiceConfig> { }
    public class HeroRewardChoiceSkippedSignal : Signal<HeroRewardChoiceConfig>{}
    public class HeroRewardChoiceLoadedSignal : Signal{}
    public class HeroRewardChoiceStartSignal : Signal {}
    public class HeroRewardChoiceBeginSubresourceLoadSignal : Signal{}
}
