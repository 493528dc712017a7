/*
 * Abstract command that sends a concede play through a concede service and stays alive until the
 * service answers. Execute retains the command and asks the subclass for the service. It
 * subscribes the success and failure handlers, then builds a pooled Play of type Concede for the
 * player the subclass picks and hands it to the service. Success dispatches the game-state-updated
 * signal and failure logs the reason; both then release the command.
 */
using System;
using BravoNor.Application;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Dtos;
using BravoNor.Engine;

namespace BravoNor.Game
{
	public abstract class ConcedeCommand : HeroesCommand
	{
		[Inject]
		public GameModel GameModel { private get; set; }
		
		[Inject]
		public GameStateUpdatedSignal GameStateUpdatedSignal { private get; set; }

		[Inject]
		public ChannelLogger Logger { private get; set; }

		[Inject]
		public InstanceManager Instances { private get; set; }

		public override void Execute()
		{
			// Retain keeps the command open after Execute returns; HandleServiceSuccess and
			// HandleServiceFailure each end it with Release.
			Retain();

			var service = GetService();
			// Subscribing comes before Concede so that a reply raised while Process runs still
			// reaches the handlers.
			SubscribeToService(service);

			Concede(service);
		}

		void SubscribeToService(ConcedeService service)
		{
			var subscription = new ServiceSubscription();
			subscription.Subscribe(service, HandleServiceSuccess, HandleServiceFailure);
		}

		void Concede(ConcedeService service)
		{
			var concedeDto = Instances.Acquire<Play>(true);
			concedeDto.Type = PlayType.Concede;
			concedeDto.PlayerId = GetPlayerId(GameModel);
			service.Process(concedeDto);

			Instances.Return(concedeDto);
		}

		void HandleServiceFailure(ServiceFailure failure)
		{
			Logger.LogError("GAME", "Cannot concede because: " + failure);
			Release();
		}

		void HandleServiceSuccess()
		{
			GameStateUpdatedSignal.Dispatch();
			Release();
		}

		/// <summary>
		/// Subclasses decide whose concession is sent; EndInactiveGameCommand returns the local
		/// player's id.
		/// </summary>
		protected abstract int GetPlayerId(GameModel gameModel);
		protected abstract ConcedeService GetService();
	}
}
