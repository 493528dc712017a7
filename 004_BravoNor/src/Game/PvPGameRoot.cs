/*
 * Starts a PvP game: the root component's Awake creates a LocalPvPGameContext and starts it. When
 * mapping, the context runs the base mapping, then the PvP context mapper's common and regular
 * initialization bindings. Next come the game-state handler and init-result signals, then the PvP
 * client and server communication dependencies. PvPGameServiceBinder binds the remote concede
 * service under both named keys and the null dynamic difficulty service.
 */
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using UnityEngine;
using BravoNor.Multiplayer.Networking;
using BravoNor.Core.Utilities;
using BravoNor.PVP;

namespace BravoNor.Game
{
	public class PvPGameRoot : BaseGameRoot
	{
		public PvPGameRoot() : base()
		{
		}

		private void Awake()
		{
			context = new LocalPvPGameContext( this, true );
			context.Start();
		}
	}

	public class LocalPvPGameContext : GameContext
	{
	    public LocalPvPGameContext( MonoBehaviour view, bool autoStartup ) : base( view, autoStartup ){}

        protected override void mapBindings()
        {
            base.mapBindings();
            var mapper = new PvPGameContextMapper( this );
            mapper.MapCommonBindings();
            mapper.MapRegularGameInitializationBindings();
            injectionBinder.Bind< GameStateUpdateHandler >().To< UnityGameStateUpdateHandler >().ToSingleton();
            // The init result signals are singletons, so whoever dispatches them and every
            // listener share one instance.
            injectionBinder.Bind< PvpGameInitSuccessSignal >().ToSingleton();
            injectionBinder.Bind< PvpGameInitFailureSignal >().ToSingleton();
            PvpClientBinder.BindDependencies( injectionBinder.injector );
            PvpServerCommunicationBinder.BindDependencies( injectionBinder.injector );
        }
    }

    public static class PvPGameServiceBinder
	{ 
	    public static void AddBindings( IInjectionBinder binder )
	    {
            // The client binder supplies the other PvP services. Concede is bound only under the
            // two named keys, with no unnamed binding as in the PvE binder.
            PvpClientBinder.BindServices( binder.injector );
            binder.Bind< BravoNor.Core.Services.ConcedeService >().To< RemoteConcedeService >().ToSingleton().ToName( BravoNor.Core.PvpContextKey.CONCEDE_SERVICE );
            binder.Bind< BravoNor.Core.Services.ConcedeService >().To< RemoteConcedeService >().ToSingleton().ToName( BravoNor.Core.PvpContextKey.OUTER_CONTEXT );
            binder.Bind< BravoNor.Core.Services.DynamicDifficultyService >().To< BravoNor.Core.Services.NullDynamicDifficultyService >().ToSingleton();
            binder.Bind< PlayerDataService >().To< UnityHardCodedPlayerDataService >().ToSingleton();
            binder.Bind< BravoNor.Core.Services.DynamicDifficultyDataService >().To< JsonDynamicDifficultyDataService >().ToSingleton();
	    }
	}
}
