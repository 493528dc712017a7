/*
 * Parameterless signal that ends the hero-selected narrative step, whether the narrative was shown
 * or skipped.
 */
using strange.extensions.signal.impl;

namespace BravoNor.HeroReward
{
    public class HeroRewardNarrativeDismissedSignal : Signal { }
}
