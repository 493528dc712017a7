/*
 * Computes the local player's valid plays from the current game state and stores them in the
 * PlayCache.
 */
using BravoNor.Application;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Game
{
	public class CachePlaysCommand : HeroesCommand
	{
		[Inject]
		public GameStateUtils GameStateUtils{private get;set;}
		[Inject]
		public PlayCache PlayCache{private get;set;}
		[Inject]
		public GameModel GameModel { private get; set; }
		
		public override void Execute()
		{
			PoolableList<Play> validPlays = this.GameStateUtils.GetValidPlays(this.GameModel.LocalPlayerId);
			this.PlayCache.CachePlays(validPlays);
		}
	}
}
