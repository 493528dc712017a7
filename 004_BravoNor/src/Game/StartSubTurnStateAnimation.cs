/*
 * Effect animation that, when started, stores NewTurnState as the visual turn model's current
 * sub-turn and completes immediately; it always allows yielding.
 */
namespace BravoNor.Game
{
public class StartSubTurnStateAnimation : EffectAnimation
{
	public SubTurn NewTurnState;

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
		TurnModel.StartSubTurn(NewTurnState);
        IsComplete = true;
	}
}
}
