/*
 * Static access to the hero icon config asset, which is loaded from a fixed resource path.
 */
using UnityEngine;

namespace BravoNor.HeroSelect
{
    public abstract class HeroResourceLoader
    {
        private const string ICON_PATH = "Prefabs/Heroes/SmallIcon/HeroIconResourceConfig";

        private static HeroIconResourceConfig Config;

        public static Sprite LoadSmallIconSpriteForCreateDeck(ResourceLoader resourceLoader)
        {
            // The loaded config is cached in a static field and reused by every later call. A null
            // load result is retried on the next call.
            Config = Config ?? resourceLoader.LoadResource<HeroIconResourceConfig>(ICON_PATH);
            return Config.GetCreateDeckIcon();
        }

        public static Sprite LoadSmallIconSpriteForHero(ResourceLoader resourceLoader, string heroId)
        {
            Config = Config ?? resourceLoader.LoadResource<HeroIconResourceConfig>(ICON_PATH);
            var sprite = Config[heroId];

            return sprite;
        }
    }
}
