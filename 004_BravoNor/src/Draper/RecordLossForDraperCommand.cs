/*
 * Records a loss on whatever streak updater the injected factory creates; the factory alone
 * decides which counters change.
 */
using BravoNor.Application;

namespace BravoNor.Draper
{
	public class RecordLossForDraperCommand : HeroesCommand
	{
		[Inject] public ConsecutiveWinLossUpdaterFactory ConsecutiveWinLossUpdaterFactory { private get; set; } 

		public override void Execute()
		{
			ConsecutiveWinLossUpdaterInterface consecutiveWinLossUpdater = ConsecutiveWinLossUpdaterFactory.CreateConsecutiveWinLossUpdater();
			consecutiveWinLossUpdater.RecordLoss();
		}
	}
}
