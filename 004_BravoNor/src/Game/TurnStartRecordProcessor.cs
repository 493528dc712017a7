/*
 * Handles a turn-start history record. It stores the record's turn count as the current turn in
 * history, then queues an animation that shows that count.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
	public class TurnStartRecordProcessor
	{
		[Inject]
		public HistoryProcessorModel HistoryProcessorModel { private get; set; }

		[Inject]
		public EffectAnimationQueue EffectAnimationQueue { private get; set; }

		[Inject]
		public EffectAnimationFactory EffectAnimationFactory { private get; set; }

		public void ProcessRecord(TurnStartRecord record)
		{
			// The model is updated at once, while the visible turn count changes only when the
			// queued animation plays.
			HistoryProcessorModel.CurrentTurnInHistory = record.TurnCount;
			AddUpdateTurnCountEffectAnimation(record.TurnCount);
		}

		private void AddUpdateTurnCountEffectAnimation(int turnCount)
		{
			var effectAnimation = EffectAnimationFactory.CreateEffectAnimation<UpdateTurnCountEffectAnimation>();
			effectAnimation.TurnCount = turnCount;
			EffectAnimationQueue.AddAnimation(effectAnimation);
		}
	}
}
