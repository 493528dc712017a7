/*
 * Signal carrying a list of card ids, the same type ShowCardRewardChoiceScreenCommand injects.
 */
using BravoNor.Application;
using strange.extensions.signal.impl;
using System.Collections.Generic;

namespace BravoNor.GameOver
{
    public class ShowCardRewardChoiceScreenSignal : Signal<List<int>> { }
}
