/*
 * Serves hero configurations from an in-memory cache. It fills the cache through two injected JSON
 * services, one for the hero id list and one for each hero's config. The first call to either
 * public lookup loads every listed hero at once. Later calls hit the cache and only reach the
 * config service for ids not yet stored.
 */
namespace BravoNor.Game
{
    using System.Collections.Generic;
    using BravoNor.Core.Data;
    using BravoNor.Core.Services;

    public class JsonHeroDataService : HeroDataService
    {
        [Inject]
        public JsonHeroConfigDataService HeroConfigService { private get; set; }

        [Inject]
        public JsonHeroListDataService HeroListService { private get; set; }

        /// <summary>
        /// Holds one config per hero id, filled by GetHero and read by every later GetHero for the
        /// same id.
        /// </summary>
        private readonly Dictionary<string, HeroConfig> HeroConfigMap = new Dictionary<string, HeroConfig>();

        private List<string> HeroIdList;
        private bool IsInit;

        public void LoadHeroConfigs()
        {
            // This is set before loading because GetAllHeroIds and GetHero call back into this
            // method while IsInit is false; setting it afterwards would recurse without end.
            IsInit = true;

            var heroIds = GetAllHeroIds();

            for(var i = 0; i < heroIds.Count; i++)
            {
                var heroId = heroIds[i];
                GetHero(heroId);
            }
        }

        public HeroConfig GetHero(string heroId)
        {
            if(!IsInit)
            {
                LoadHeroConfigs();
            }

            if(HeroConfigMap.ContainsKey(heroId))
            {
                return HeroConfigMap[heroId];
            }

            try
            {
                var heroConfig = HeroConfigService.GetData(heroId);
                HeroConfigMap.Add(heroId, heroConfig);
                return heroConfig;
            }
            catch (MissingJsonException e)
            {
                // The failed id is not cached, so a later call for it tries the load again.
                throw new MissingHeroDataException(heroId);
            }
        }

        public List<string> GetAllHeroIds()
        {
            if(!IsInit)
            {
                LoadHeroConfigs();
            }

            try
            {
                // The id list is read once from the "HeroList" asset and kept. If the read throws,
                // HeroIdList stays null and the next call retries.
                return HeroIdList = HeroIdList ?? HeroListService.GetData("HeroList");
            }
            catch (MissingJsonException e)
            {
                throw new MissingHeroDataException("HeroList");
            }
        }
    }
}
