/*
 * When its trigger accepts a record, this processor queues the hero introduction and then tells
 * the trigger it fired. In order, it queues an action that dispatches HideWithHeroSignal with
 * false, the intros with the local player first, and the hero-health tutorial. ProcessesType
 * defers to the trigger. The factory sets Config and Trigger before any record arrives.
 */
using BravoNor.Core.Data;
using BravoNor.Engine.Records;
using strange.extensions.injector.api;
using System;

namespace BravoNor.Game
{
    public class HeroIntroductionRecordProcessor : DataBagRecordProcessor
    {
        public HeroIntroductionConfig Config;
        public GameEventTrigger Trigger;

        [Inject]
        public EffectAnimationFactory AnimFactory {private get; set;}

        [Inject]
        public EffectAnimationQueue AnimationQueue {private get; set;}

        [Inject]
        public MakeIntros IntroMaker {private get; set;}

        [Inject]
        public HideWithHeroSignal HideWithHeroSignal {private get; set;}

        public void ProcessRecord(DataBagRecord record)
        {
            if (Trigger.ShouldTrigger(record))
            {
                AddAnimation();
                Trigger.HandleWasTriggered();
            }
        }

        private void AddAnimation()
        {
            var dispatch = AnimFactory.CreateEffectAnimation<ExecuteActionEffectAnimation>();
            dispatch.Action = DispatchHiddenWithHeroOReveal;
            AnimationQueue.AddAnimation(dispatch);

            // Runs between the hide action and the health tutorial, so the intro group and life
            // animations land between them in the queue.
            IntroMaker.MakeIntros(IntroOrder.LocalPlayerFirst);

            var heroHealthAnimation = HeroHealthAnimationFactory.CreateAnimation(AnimFactory);
            AnimationQueue.AddAnimation(heroHealthAnimation);
        }

        public bool ProcessesType(RecordType type)
        {
            return Trigger.IsInterestedInThis(type);
        }

        private void DispatchHiddenWithHeroOReveal()
        {
            HideWithHeroSignal.Dispatch(false);
        }
    }
}
