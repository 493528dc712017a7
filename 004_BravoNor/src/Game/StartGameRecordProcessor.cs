/*
 * Handles the start-game record by making hero intros, opponent first, through whichever intro
 * maker IntroDecider returns. It then queues a notify-UI enter animation. The record's contents
 * are not read.
 */
using BravoNor.Engine.Records;
using BravoNor.Application;

namespace BravoNor.Game
{
    public class StartGameRecordProcessor
    {
        [Inject]
        public EffectAnimationFactory AnimFactory { private get; set; }

        [Inject]
        public EffectAnimationQueue AnimQueue { private get; set; }

        [Inject]
        public IntroDecider IntroMakerDecider { private get; set; }

        public void ProcessRecord(StartGameRecord record)
        {
            IntroMakerDecider.Decide().MakeIntros(IntroOrder.OpponentPlayerFirst);
            AddUiNotifyAnimation();
        }

        private void AddUiNotifyAnimation()
        {
            AnimQueue.AddAnimation(AnimFactory.CreateEffectAnimation<NotifyUiEnterEffectAnimation>());
        }
    }
}
