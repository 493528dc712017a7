/*
 * Tracks PvE streaks in local data and persists after each call. A win adds one to consecutive
 * wins and zeroes losses, and a loss does the reverse. Example: 3 wins then a loss gives 0 wins
 * and 1 loss.
 */
using BravoNor.LocalDataStore;

namespace BravoNor.Draper
{
	public class PveWinLossUpdater : ConsecutiveWinLossUpdaterInterface
	{
		[Inject] public LocalDataProvider LocalDataProvider { private get; set; }

		public void RecordWin()
		{
			RecordConsecutivePveWinsAndLosses(true);
		}

		public void RecordLoss()
		{
			RecordConsecutivePveWinsAndLosses(false);
		}

		private void RecordConsecutivePveWinsAndLosses(bool didWin) {
			LocalDataProvider.GetLocalData().ConsecutivePveWins = didWin ? LocalDataProvider.GetLocalData().ConsecutivePveWins + 1 : 0;
			LocalDataProvider.GetLocalData().ConsecutivePveLosses = didWin ? 0 : LocalDataProvider.GetLocalData().ConsecutivePveLosses + 1;
			LocalDataProvider.PersistLocalData();
		}
	}
}
