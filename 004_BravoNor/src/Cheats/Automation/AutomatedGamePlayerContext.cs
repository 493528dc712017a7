using BravoNor.Game;
using strange.extensions.context.impl;
using strange.extensions.signal.impl;
using strange.framework.api;
using UnityEngine;

namespace BravoNor.Cheats.Automation
{
    /// <summary>
    /// Context for automated games, using the regular PvE game bindings.
    /// </summary>
    public class AutomatedGamePlayerContext : BaseContext
    {
        public AutomatedGamePlayerContext(MonoBehaviour view, bool autoStartup) : base(view, autoStartup)
        {
        }

        protected override void mapBindings()
        {
            base.mapBindings();

            var pveMapper = new BravoNor.Game.PvEGameContextMapper(this);
            pveMapper.MapCommonBindings();
            pveMapper.MapRegularGameInitializationBindings();

            // No game screen starts an automated game, as one starts a regular game: it starts as
            // soon as its setup is complete.
            var startGameSignal = injectionBinder.GetInstance<StartGameSignal>();
            injectionBinder.GetInstance<GameSetupCompleteSignal>().AddOnce(startGameSignal.Dispatch);
        }

        protected override Signal GetStartSignal()
        {
            // Startup is driven by the game-context start signal.
            return injectionBinder.GetInstance<GameContextStartedSignal>();
        }
    }
}
