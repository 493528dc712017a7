/*
 * Queues the hero introductions. An animation group holding both heroes' intro animations, with
 * the configured pace delay between them, is added to the queue first; after it come a life intro
 * for each hero in the same order. By default the opponent goes first, and LocalPlayerFirst swaps
 * the two.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Utilities;
using strange.extensions.injector.api;

namespace BravoNor.Game
{
    public class HeroIntroMaker : MakeIntros
    {
        private readonly PlayerEntityFinder EntityFinder;
        private readonly GameModel Model;
        private readonly EffectAnimationFactory AnimFactory;
        private readonly EntityViewMapper ViewMapper;
        private readonly EffectAnimationQueue AnimQueue;
        private readonly GameConfig GameConfig;

        [Construct]
        public HeroIntroMaker(PlayerEntityFinder entityFinder, GameModel model, EffectAnimationFactory animFactory,
            EntityViewMapper viewMapper, EffectAnimationQueue animQueue, GameConfig gameConfig)
        {
            EntityFinder = entityFinder;
            Model = model;
            AnimFactory = animFactory;
            ViewMapper = viewMapper;
            AnimQueue = animQueue;
            GameConfig = gameConfig;
        }

        public void MakeIntros(IntroOrder order)
        {
            // The opponent is found from the local player's faction; with the default order it
            // comes first and the local player second.
            var firstId = EntityFinder.GetOpponentId(Model.GetLocalPlayerFaction());
            var secondId = Model.LocalPlayerId;

            // Swaps the order; for example, opponent 2 and local player 1 become first 1 and
            // second 2.
            if (order == IntroOrder.LocalPlayerFirst)
            {
                secondId = firstId;
                firstId = Model.LocalPlayerId;
            }

            // The resulting queue order is the group, then the first player's life animation, then
            // the second's, because each CreateHeroAnimation call adds its intro to the group but
            // queues its life animation directly.
            var group = CreateAndAddAnimationGroup();

            CreateHeroAnimation(firstId, group);
            CreateHeroAnimation(secondId, group);
        }

        private EffectAnimationGroup CreateAndAddAnimationGroup()
        {
            var group = AnimFactory.CreateEffectAnimation<EffectAnimationGroup>();
            // The pause between the grouped intro animations comes from the game pace config.
            group.DelayBetweenAnimations = GameConfig.GamePaceConfig.HeroIntroDelay;
            AnimQueue.AddAnimation(group);

            return group;
        }

        private void CreateHeroAnimation(int playerId, EffectAnimationGroup group)
        {
            var anim = CreateHeroAnimationForPlayer(playerId);
            group.AddAnimation(anim);

            AddHeartAnimationForPlayer(playerId);
        }

        private void AddHeartAnimationForPlayer(int playerId)
        {
            // The life intro is queued on its own, not grouped, so it runs after the whole intro
            // group.
            var life = AnimFactory.CreateEffectAnimation<HeroLifeAnimation>();
            var view = ViewMapper.GetViewObject<PlayerView>(playerId);
            life.Life = view.GetLifeView();
            life.PlayerId = playerId;
            AnimQueue.AddAnimation(life);
        }

        private HeroIntroEffectAnimation CreateHeroAnimationForPlayer(int playerId)
        {
            var anim = AnimFactory.CreateEffectAnimation<HeroIntroEffectAnimation>();
            anim.PlayerView = ViewMapper.GetViewObject<PlayerView>(playerId);
            return anim;
        }
    }
}
