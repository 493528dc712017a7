using System;
using BravoNor.Core.Application;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using strange.extensions.injector.api;

namespace BravoNor.Core.AI
{
    /// <summary>
    /// Tries a play on a copy of the game: a second engine is built as the game's is, given a
    /// copy of the entities and of the effect queue and a generator seeded from the game's
    /// without drawing from it, and the play goes through the same local services. The copy is
    /// scored for the player once the play has run to the next wait.
    /// </summary>
    public class AiGameSimulator
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        [Inject]
        public CardDataProvider CardDataProvider { private get; set; }

        [Inject]
        public TurnEffectsFactory TurnEffectsFactory { private get; set; }

        [Inject]
        public AiRngProvider RngProvider { private get; set; }

        [Inject]
        public AiGameStateScorer Scorer { private get; set; }

        /// <summary>
        /// The score of the state the play leads to, or null when the copy refuses the play.
        /// </summary>
        public float? SimulateAndScore(Play play, int playerId)
        {
            IInjectionBinder binder = CreateCopy();
            Service service = binder.GetInstance<ServiceFactory>().GetService(play.Type);
            bool succeeded = false;
            service.OnSuccess = () => succeeded = true;
            service.OnFailure = failure => succeeded = false;
            Play copy = new Play();
            AiContext.CopyPlay(play, copy);
            service.Process(copy);
            if (!succeeded)
            {
                return null;
            }
            return Scorer.Score(binder.GetInstance<EntityModel>(), binder.GetInstance<History>(), playerId);
        }

        private IInjectionBinder CreateCopy()
        {
            IInjector injector = InjectorUtil.CreateInjector();
            IInjectionBinder binder = injector.binder;
            binder.Bind<MtRandom>().ToValue(new MtRandom(RngProvider.GetSeed()));
            GameBinder.AddBindings(injector, new ExternalBindings { CardDataProvider = CardDataProvider });
            GameBinder.AddTurnStructure(injector, TurnEffectsFactory.DisableSurprisePhase);
            BindLocalServices(binder);

            InstanceManager instances = binder.GetInstance<InstanceManager>();
            binder.GetInstance<EntityModel>().DeepCopyFrom(Model, instances);
            EffectCollection effects = binder.GetInstance<EffectCollection>();
            effects.DeepCopyFrom(Effects, instances);
            // Runs the waiting effect again, so the copy's systems know what it waits on.
            binder.GetInstance<EffectCollectionProcessor>().ProcessEffects(effects);
            return binder;
        }

        private static void BindLocalServices(IInjectionBinder binder)
        {
            binder.Bind<StartGameService>().To<LocalStartGameService>().ToSingleton();
            binder.Bind<PlayCardService>().To<LocalPlayCardService>().ToSingleton();
            binder.Bind<EndTurnService>().To<LocalEndTurnService>().ToSingleton();
            binder.Bind<PlaySuperblockCardService>().To<LocalPlaySuperblockCardService>().ToSingleton();
            binder.Bind<EndSuperblockService>().To<LocalEndSuperblockService>().ToSingleton();
            binder.Bind<SelectTargetService>().To<LocalSelectTargetService>().ToSingleton();
            binder.Bind<EndMulliganService>().To<LocalEndMulliganService>().ToSingleton();
            binder.Bind<MulliganService>().To<LocalMulliganService>().ToSingleton();
            binder.Bind<ConcedeService>().To<LocalConcedeService>().ToSingleton();
            binder.Bind<ForceEndTurnService>().To<LocalForceEndTurnService>().ToSingleton();
            binder.Bind<HorribleFailureService>().To<LocalHorribleFailureServie>().ToSingleton();
        }
    }
}
