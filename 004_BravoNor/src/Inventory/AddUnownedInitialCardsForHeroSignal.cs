/*
 * Signal carrying a hero id and a callback that receives the cards added.
 */
using System;
using System.Collections.Generic;
using strange.extensions.signal.impl;

namespace BravoNor.Inventory
{
    public class AddUnownedInitialCardsForHeroSignal : Signal<string, Action<Dictionary<int, int>>>
    {
    }
}
