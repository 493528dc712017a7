/*
 * Chooses how hero intros are played for the current node. When the node config sets
 * DelayHeroIntros, Decide returns a NullMakeIntros; otherwise it returns a HeroIntroMaker built
 * from the dependencies injected here. The constructor only stores them, and the config is read on
 * each Decide call, so each decision reflects the node that is current at that moment.
 */
using BravoNor.Core.Data;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using strange.extensions.injector.api;

namespace BravoNor.Game
{
    public class HeroIntroDecider : IntroDecider
    {
        private readonly PlayerEntityFinder Finder;
        private readonly GameModel Model;
        private readonly EffectAnimationFactory AnimFactory;
        private readonly EntityViewMapper ViewMapper;
        private readonly EffectAnimationQueue AnimQ;
        private readonly CurrentNodeConfigGrabber Graboid;
        /// <summary>
        /// Not used by Decide itself; it is forwarded to HeroIntroMaker, which takes the delay
        /// between the intros from it.
        /// </summary>
        private readonly GameConfig GameConfig;

        [Construct]
        public HeroIntroDecider(PlayerEntityFinder finder, GameModel model, EffectAnimationFactory animationFactory,
            EntityViewMapper viewMapper, EffectAnimationQueue animQueue, CurrentNodeConfigGrabber graboid, GameConfig gameConfig)
        {
            Finder = finder;
            Model = model;
            AnimFactory = animationFactory;
            ViewMapper = viewMapper;
            AnimQ = animQueue;
            Graboid = graboid;
            GameConfig = gameConfig;
        }

        public MakeIntros Decide()
        {
            var config = Graboid.GrabCurrentConfig();
            var showIntroOverride = config.DelayHeroIntros;

            if (showIntroOverride)
            {
                return new NullMakeIntros();
            }

            return new HeroIntroMaker(Finder, Model, AnimFactory, ViewMapper, AnimQ, GameConfig);
        }
    }
}
