using strange.extensions.signal.impl;

namespace BravoNor.GameOver
{
	/// <summary>
	/// The two card ids offered after a game and the one the player took.
	/// </summary>
	public class RecordCardRewardChoiceSelectionSignal : Signal<int, int, int>
	{
	}
}
