/*
 * Sends an end-turn play for the local player to the end-turn service and, when the service
 * reports success, dispatches the game-state-updated signal.
 */
using BravoNor.Application;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Dtos;

namespace BravoNor.Game
{
	public class EndTurnCommand : HeroesCommand
	{
		[Inject] public EndTurnService Service { private get; set; }
		[Inject] public GameStateUpdatedSignal GameStateUpdatedSignal { private get; set; }
		[Inject] public GameModel GameModel { private get; set; }

		public override void Execute()
		{
			// Retain keeps the command alive after Execute returns until HandleServiceSuccess
			// calls Release, and the handler is attached before Process runs so even an immediate
			// success is caught.
			Retain();
			this.Service.OnSuccess += HandleServiceSuccess;
			Play();
		}

		private void Play()
		{
			BravoNor.Engine.Dtos.Play play = new BravoNor.Engine.Dtos.Play ();
			play.Type = PlayType.EndTurn;
			play.PlayerId = this.GameModel.LocalPlayerId;
			this.Service.Process(play);
		}

		private void HandleServiceSuccess()
		{
			this.Service.OnSuccess -= HandleServiceSuccess;
			this.GameStateUpdatedSignal.Dispatch();
			Release();
		}
	}
}
