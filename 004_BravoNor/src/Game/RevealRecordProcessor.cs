/*
 * Collapses a run of reveal records into one animation. The current record's target is added
 * first, then the targets of the reveal records fetched from the history position after the
 * current one; those are marked processed so they do not produce animations of their own. The
 * combined animation is then queued.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
	public class RevealRecordProcessor
	{
		[Inject]
		public EffectAnimationFactory AnimationFactory { private get; set; }
		[Inject]
		public EffectAnimationQueue AnimationQueue { private get; set; }
		[Inject]
		public HistoryProcessorModel HistoryProcessorModel { private get; set; }
		[Inject]
		public HistoryFilter HistoryFilter { private get; set; }
		
		public void ProcessRecord(RevealRecord record)
		{
			var animation = AnimationFactory.CreateEffectAnimation<RevealAllCardsAnimation>();
			animation.AddCardToReveal(record.TargetId);

			AddNextRevealRecordsInHistory(animation);

			AnimationQueue.AddAnimation(animation);
		}

		private void AddNextRevealRecordsInHistory(RevealAllCardsAnimation animation)
		{
			// The search starts one past the current position, so the record being processed now
			// is not added twice.
			var nextRecordIndex = HistoryProcessorModel.CurrentPositionInHistory + 1;
			var revealRecords = HistoryFilter.FilterRecordsByType<RevealRecord>(nextRecordIndex);
			foreach (var revealRecord in revealRecords)
			{
				animation.AddCardToReveal(revealRecord.TargetId);
				// Marking each record processed ensures it is not turned into a separate reveal
				// animation later.
				HistoryProcessorModel.MarkRecordAsProcessed(revealRecord);
			}
		}
	}
}
