/*
 * Configures the injection bindings for the PvE game. The mapper's BindServices hands the binder
 * to PvEGameServiceBinder, which maps each game service to a local implementation as a singleton.
 * It then adds the PvP server communication dependencies. PvEGameServiceBinder is a static helper,
 * so any binder can receive the same local service set.
 */
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using strange.extensions.reflector.api;
using strange.framework.api;
using UnityEngine;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.UI;
using BravoNor.Utilities;


namespace BravoNor.Game
{
	public class PvEGameContextMapper : GameContextMapper
	{
	    public PvEGameContextMapper( MVCSContext context ) : base( context ) { }

	    protected override void BindServices(IInjectionBinder injectionBinder)
	    {
	        // Local services are bound first; the server communication binder then adds its
	        // dependencies to the same injector.
	        PvEGameServiceBinder.AddBindings( injectionBinder );
	        // The PvP result updaters that the common bindings make for every game reach the server.
	        BravoNor.Multiplayer.Networking.PvpServerCommunicationBinder.BindDependencies( injectionBinder.injector );
	    }
	}

	public static class PvEGameServiceBinder
	{
	    public static void AddBindings( IInjectionBinder binder )
        {
            // ToSingleton makes each injection of a service below receive one shared local
            // instance from this binder.
            binder.Bind< GameInitializerService >().To< LocalGameInitializerService >().ToSingleton();
            binder.Bind< StartGameService >().To< LocalStartGameService >().ToSingleton();
	        binder.Bind< PlayCardService >().To< LocalPlayCardService >().ToSingleton();
            binder.Bind< EndTurnService >().To< LocalEndTurnService >().ToSingleton();
            binder.Bind< PlaySuperblockCardService >().To< LocalPlaySuperblockCardService >().ToSingleton();
            binder.Bind< EndSuperblockService >().To< LocalEndSuperblockService >().ToSingleton();
            binder.Bind< SelectTargetService >().To< LocalSelectTargetService >().ToSingleton();
            binder.Bind< EndMulliganService >().To< LocalEndMulliganService >().ToSingleton();
            binder.Bind< MulliganService >().To< LocalMulliganService >().ToSingleton();
            // ConcedeService is bound three times to LocalConcedeService: unnamed and under two
            // named keys. Code injecting by type alone or by either name gets the local concede
            // logic.
            binder.Bind< ConcedeService >().To< LocalConcedeService >().ToSingleton();
            binder.Bind< ConcedeService >().To< LocalConcedeService >().ToSingleton().ToName( BravoNor.Core.PvpContextKey.CONCEDE_SERVICE );
            binder.Bind< ConcedeService >().To< LocalConcedeService >().ToSingleton().ToName( BravoNor.Core.PvpContextKey.OUTER_CONTEXT );
            binder.Bind< ForceEndTurnService >().To< LocalForceEndTurnService >().ToSingleton();
            binder.Bind< HorribleFailureService >().To< LocalHorribleFailureServie >().ToSingleton();
            // This binder uses PveDynamicDifficultyService, whereas the PvP binder uses
            // NullDynamicDifficultyService.
            binder.Bind< DynamicDifficultyService >().To< PveDynamicDifficultyService >().ToSingleton();
            binder.Bind< PlayerDataService >().To< UnityHardCodedPlayerDataService >().ToSingleton();
            binder.Bind< DynamicDifficultyDataService >().To< JsonDynamicDifficultyDataService >().ToSingleton();
        }
	}
}
