/*
 * The signal carries a list of hero ids, and the command adds each one to SeenHeroes in the local
 * data. A null or empty list returns before the local data is read.
 */
using System;
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.LocalDataStore;
using strange.extensions.signal.impl;

namespace BravoNor.DeckEditor.Selector
{
    public class MarkedUnlockedHeroesSeenSignal : Signal<IList<string>> { }
    
    public class MarkedUnlockedHeroesSeenCommand : HeroesCommand
    {
        [Inject]
        public IList<String> SeenHeroesList { private get; set; }

        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        public override void Execute()
        {
            if (SeenHeroesList == null || SeenHeroesList.Count == 0)
            {
                return;
            }

            var localData = LocalDataProvider.GetLocalData();
            for (var i = 0; i < SeenHeroesList.Count; ++i)
            {
                var heroId = SeenHeroesList[i];
                // Adds the ids in list order; this command does nothing further with the local
                // data.
                localData.SeenHeroes.Add(heroId);
            }
        }
    }
}
