/*
 * Gives a new user the default plant and zombie heroes, requests each hero's initial cards, and
 * records the plant hero as seen in local data. Each inventory step goes through a signal whose
 * bound command makes the actual change.
 */
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Engine.Data;
using BravoNor.Engine.Utilities;
using BravoNor.Identity;
using BravoNor.LocalDataStore;
using BravoNor.Purchasing;


namespace BravoNor.Inventory
{
    /// <summary>
    /// Set initial inventory for a user
    /// </summary>
    public class InitializeNewUserInventoryCommand : TimedCommand     
    {
        [Inject] public AddHeroesToLocalPlayerInventorySignal AddHeroesToLocalPlayerInventorySignal { private get; set; }
        [Inject] public AddUnownedInitialCardsForHeroSignal AddUnownedInitialCardsForHeroSignal { private get; set; }
        [Inject] public LocalDataProvider LocalDataProvider { private get; set; }

        protected override void OnExecute()
        {
            AddInitialInventory();
        }

        private void AddInitialInventory()
        {
            // Both defaults go into one list, so the heroes are added in a single dispatch and the
            // same list drives the card loop below.
            List<string> starterHeroes = new List<string>() {
                PlayerInventoryUtility.DEFAULT_PLANT_HERO_ID,
                PlayerInventoryUtility.DEFAULT_ZOMBIE_HERO_ID,
            };
            AddHeroesToLocalPlayerInventorySignal.Dispatch(starterHeroes);

            //Add the initial cards for each of the heroes in this list
            for(int i = 0; i < starterHeroes.Count; i++)            
            {
                // The completion callback ignores its argument, so nothing here waits on or checks
                // the cards that were added.
                AddUnownedInitialCardsForHeroSignal.Dispatch(starterHeroes[i], (actualCardsPurchased) => {
                });
            }

            // Only the plant hero is added to SeenHeroes, and PersistLocalData saves that change.
            LocalData localData = LocalDataProvider.GetLocalData();
            localData.SeenHeroes.Add(PlayerInventoryUtility.DEFAULT_PLANT_HERO_ID);
            LocalDataProvider.PersistLocalData();
        }
    }
}
