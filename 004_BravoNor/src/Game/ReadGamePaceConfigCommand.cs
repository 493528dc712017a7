/*
 * Loads the game pace configuration into the shared GameConfig once. If it is already set the
 * command does nothing; otherwise it loads the ScriptableObject asset and deserializes it.
 */
using MiniJSON;
using FullSerializer;
using UnityEngine;
using BravoNor.Engine;
using BravoNor.Utilities;
using BravoNor.Application;
using strange.extensions.command.impl;
using BravoNor.Common;

namespace BravoNor.Game
{
    public class ReadGamePaceConfigCommand : TimedCommand
    {
        [Inject]
        public GameConfig GameConfig
        {
            private get;
            set;
        }

        [Inject]
        public ResourceLoader Loader
        {
            private get;
            set;
        }
	
        protected override void OnExecute()
        {
            if( GameConfig.GamePaceConfig != null ) { return; }

            GameConfig.GamePaceConfig = GetAnimationDelayConfigData();
            GameConfig.GamePaceConfig.Deserialize();
        }

        /// <summary>
        /// Virtual, so a subclass can supply the config from another source; the default loads the
        /// Pacing/GamePaceConfig resource.
        /// </summary>
        protected virtual GamePaceConfig GetAnimationDelayConfigData()
        {
            return Loader.LoadResource< ScriptableObjectGamePaceConfig >( "Pacing/GamePaceConfig" );
        }
    }
}
