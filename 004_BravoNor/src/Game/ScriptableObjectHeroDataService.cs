/*
 * Loads hero configs from resources under "Heroes/" on first request and caches them by id. It
 * loads the list of all hero ids from the "HeroList" resource once and caches it too. Both lookups
 * throw MissingHeroDataException when the loader returns null. The cached list is returned
 * directly, so every caller shares the same instance.
 */
using System;
using System.Collections.Generic;
using static BravoNor.Application.AppContext;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using UnityEngine;

namespace BravoNor.Game
{
    public class ScriptableObjectHeroDataService : HeroDataService
    {
        public const string HERO_DATA_PATH = "Heroes/";

        private readonly Dictionary<string, HeroConfig> HeroConfigDictionary = new Dictionary<string, HeroConfig>();
        private List<string> AllHeroIds;

        [Inject(AppRootBindingNames.ResourceLoader)]
        public ResourceInstantiator ResourceInstantiator { private get; set; }

        public ScriptableObjectHeroDataService()
        {

        }

        public HeroConfig GetHero(string heroId)
        {
            // Only a cache miss loads. A failed load throws before anything is stored, so the next
            // call for that id tries again.
            if (!HeroConfigDictionary.ContainsKey(heroId))
            {
                var path = HERO_DATA_PATH + heroId;
                var heroConverter = ResourceInstantiator.LoadResource<HeroAsset, HeroDataConverter>(path);
                if (heroConverter == null)
                {
                    throw new MissingHeroDataException(heroId);
                }

                HeroConfigDictionary[heroId] = heroConverter.ToHeroConfig();
            }
            return HeroConfigDictionary[heroId];
        }

        public List<string> GetAllHeroIds()
        {
            // Lazy load; once it succeeds, every later call returns the same list without touching
            // resources.
            if (AllHeroIds == null)
            {
                var resource_path = HERO_DATA_PATH + "HeroList";
                var resourceListConverter = ResourceInstantiator.LoadResource<ResourceListAsset, ResourceListDataConverter>(resource_path);
                
                if (resourceListConverter == null)
                {
                    // Reuses the hero exception with the list path, giving the message "No hero
                    // asset by id: Heroes/HeroList".
                    throw new MissingHeroDataException(resource_path);
                }
                AllHeroIds = resourceListConverter.ToResourceList();
            }

            return AllHeroIds;
        }
    }

    public class MissingHeroDataException : Exception
    {
        public MissingHeroDataException(string heroId) : base("No hero asset by id: " + heroId)
        {
        }
    }
}
