/*
 * Keeps streaks for PvP the same way: a win increments ConsecutivePvpWins and zeroes
 * ConsecutivePvpLosses, a loss does the opposite, and the data is persisted after every call.
 */
using BravoNor.LocalDataStore;

namespace BravoNor.Draper
{
	public class PvpWinLossUpdater : ConsecutiveWinLossUpdaterInterface
	{
		[Inject] public LocalDataProvider LocalDataProvider { private get; set; }

		public void RecordWin()
		{
			RecordConsecutivePvpWinsAndLosses(true);
		}

		public void RecordLoss()
		{
			RecordConsecutivePvpWinsAndLosses(false);
		}

		private void RecordConsecutivePvpWinsAndLosses(bool didWin) {
			LocalDataProvider.GetLocalData().ConsecutivePvpWins = didWin ? LocalDataProvider.GetLocalData().ConsecutivePvpWins + 1 : 0;
			LocalDataProvider.GetLocalData().ConsecutivePvpLosses = didWin ? 0 : LocalDataProvider.GetLocalData().ConsecutivePvpLosses + 1;
			LocalDataProvider.PersistLocalData();
		}
	}
}
