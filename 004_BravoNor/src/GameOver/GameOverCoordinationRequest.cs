/*
 * Data handed into the game-over flow: the result, faction, game kind and PvP mode, progression
 * node details and rewards earned.
 */
using BravoNor.Core.Data;
using BravoNor.Progression;
using BravoNor.Engine;

namespace BravoNor.GameOver
{
	public class GameOverCoordinationRequest
	{
		public bool WonGame;
		public bool ConceededGame;
		public FactionType PlayedAs;
		public bool WasFtueGame;
		public bool WasPveGame;
		public PvpMode PvpMode;
		public bool FirstWinForNode;
		public ProgressionNode ProgressionNode;
		public NodeConfig NodeConfig;
		public Rewards GameRewards;
	}
}
