/*
 * Effect animation that, when started, dispatches TurnCount through the injected turn-count
 * metrics signal and then completes immediately; it always allows yielding.
 */
using BravoNor.CopernicusEvents;

namespace BravoNor.Game
{
public class UpdateTurnCountEffectAnimation : EffectAnimation
{
	[Inject]
	public RecordTurnCountForMetricsSignal RecordTurnCountForMetricsSignal { private get; set; }

	public int TurnCount { get; set; }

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
        this.RecordTurnCountForMetricsSignal.Dispatch(this.TurnCount);
        IsComplete = true;
    }
}
}
