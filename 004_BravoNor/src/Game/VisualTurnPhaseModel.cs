using BravoNor.Core.Utilities;
namespace BravoNor.Game
{
	/// <summary>
	/// Used by the client to model the current point in the turn. This
	/// will diverge from the actual TurnPhase found in the GameModel, 
	/// because the client is animating the game.
	/// </summary>
	public class VisualTurnPhaseModel
	{
        private Turn TurnPhase;
        private SubTurn SubTurn;

        [Inject]
        public GameModel GameModel{ private get; set; }

        public void ChangeTurnPhase(Turn newPhase)
        {
            TurnPhase = newPhase;
        }

        public Turn GetCurrentTurnPhase()
        {
            return TurnPhase;
        }

		public void StartSubTurn(SubTurn subTurn)
		{
			SubTurn = subTurn;
		}

		public SubTurn GetCurrentSubTurn()
		{
			return SubTurn;
		}

		public void EndSubTurn()
		{
			// None is the marker IsInSubTurn checks for.
			SubTurn = SubTurn.None;
		}

		/// <summary>
		/// This will not give correct data when reporting on animations currently 
		/// running from a previous phase.
		/// </summary>
		public virtual bool IsLocalPlayerPhaseCurrently()
        {
			return IsLocalPlayerPhase(TurnPhase);
        }

		public bool IsLocalPlayerPhase(Turn turnPhase)
        {
            var localPlayerIsPlants = GameModel.IsLocalPlayerPlants();

			// The zombie surprise phase counts as the zombie player's phase; any phase not listed
			// belongs to neither player.
			switch (turnPhase)
            {
            case Turn.ZombieSurprisePhase:
			case Turn.ZombieMainPhase:
				return !localPlayerIsPlants;
			case Turn.PlantMainPhase:
				return localPlayerIsPlants;
			default:
				return false;
			}
		}

		public virtual bool IsInSubTurn()
		{
            return SubTurn != SubTurn.None;
        }
	}
}
