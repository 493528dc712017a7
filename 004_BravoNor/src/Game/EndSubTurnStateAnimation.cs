/*
 * Effect animation that, when started, resets the visual turn model's sub-turn to None and
 * completes immediately; it always allows yielding.
 */
namespace BravoNor.Game
{
public class EndSubTurnStateAnimation : EffectAnimation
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
		TurnModel.EndSubTurn();
		IsComplete = true;
	}
}
}
