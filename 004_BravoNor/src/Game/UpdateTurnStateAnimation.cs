/*
 * Effect animation that, when started, sets NewTurnState as the visual turn model's current turn
 * phase and completes immediately; it always allows yielding.
 */
namespace BravoNor.Game
{
public class UpdateTurnStateAnimation : EffectAnimation
{
	public Turn NewTurnState;

	[Inject]
	public VisualTurnPhaseModel TurnModel { private get; set; }

	private bool IsComplete;

	public override bool IsCompleted()
	{
		return IsComplete;
	}

    public override bool CanYield()
    {
        return true;
    }

	protected override void OnStarted()
	{
		TurnModel.ChangeTurnPhase(NewTurnState);
		IsComplete = true;
	}
}
}
