/*
 * Builds the hero-health tutorial effect animation by creating a TutorialAnimation through the
 * given factory and pointing its PrefabPath at the fixed prefab.
 */
namespace BravoNor.Game
{
    public static class HeroHealthAnimationFactory
    {
        private const string PREFAB_PATH = "Prefabs/FTUE/InGame/HeroHealthTutorial";

        public static EffectAnimation CreateAnimation(EffectAnimationFactory factory)
        {
            var anim = factory.CreateEffectAnimation<TutorialAnimation>();
            anim.PrefabPath = PREFAB_PATH;

            return anim;
        }
    }
}
