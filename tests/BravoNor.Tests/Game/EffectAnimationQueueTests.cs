using System.Collections.Generic;
using System.Reflection;
using BravoNor.Common;
using BravoNor.Core.Utilities;
using BravoNor.Game;
using BravoNor.Utilities;
using strange.extensions.injector.api;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests.Game
{
    /// <summary>
    /// The match's effect animations as GameContextMapper binds them and GameView drives them, one
    /// queue update per frame of the engine stand-in.
    /// </summary>
    [Collection("PveMatch")]
    public class EffectAnimationQueueTests
    {
        /// <summary>The sound engine's side: keeps the audio events the game posts.</summary>
        public class PostedSounds : DispatchProxy
        {
            public readonly List<AudioEventParameters> Posted = new List<AudioEventParameters>();

            protected override object Invoke(MethodInfo method, object[] args)
            {
                // Only audio posts are kept; every other call on the sound interface is ignored.
                if (method.Name == nameof(SoundManagerInterface.PostAudioEvent))
                {
                    Posted.Add((AudioEventParameters)args[0]);
                }
                // Every intercepted member returns null, whatever it was asked.
                return null;
            }
        }

        [Fact]
        public void A_blocking_sequence_holds_back_the_next_animation_until_its_delay_has_run_over_frames()
        {
            // The match's binder (seed 3, no mulligan) supplies the game bindings; the animation
            // and sound bindings below are added on top of it.
            IInjectionBinder binder = new PveMatch(3, false).Binder;
            // The proxy stands in for the sound engine, so the game's audio posts can be counted
            // instead of played.
            var sound = DispatchProxy.Create<SoundManagerInterface, PostedSounds>();
            binder.Bind<SoundManagerInterface>().ToValue(sound);
            binder.Bind<IInjector>().ToValue(binder.injector);
            binder.Bind<TweenFactory>().ToValue(TweenFactory.GetInstance());
            binder.Bind<LaneCombatStartSignal>().ToSingleton();
            binder.Bind<AudioUtils>().ToSingleton();
            binder.Bind<AudioEventParametersFactory>().ToSingleton();
            binder.Bind<SoundEventNameBuilderFactory>().ToSingleton();
            binder.Bind<SoundEventParametersBuilderFactory>().ToSingleton();
            binder.Bind<SoundEventExecutor>().ToSingleton();
            binder.Bind<EffectAnimationFactory>().ToSingleton();
            binder.Bind<EffectAnimationQueue>().ToSingleton();
            var factory = binder.GetInstance<EffectAnimationFactory>();
            var queue = binder.GetInstance<EffectAnimationQueue>();

            var sequence = factory.CreateEffectAnimation<SequencedEffectAnimation>();
            var delay = factory.CreateEffectAnimation<DelayEffectAnimation>();
            delay.DelayTime = 0.5f;
            sequence.AddAnimation(delay);
            bool sequenceDone = false;
            sequence.CompleteSignal.AddListener(a => sequenceDone = true);
            var combat = factory.CreateEffectAnimation<LaneCombatStartEffectAnimation>();
            // An id that can be told apart in the signal's output and in the posted sound.
            combat.LaneId = 142;
            var lanes = new List<int>();
            // Collects every lane the combat-start signal announces, in order.
            binder.GetInstance<LaneCombatStartSignal>().AddListener(lanes.Add);
            queue.AddAnimation(sequence);
            queue.AddAnimation(combat);

            // This first update, before any frame has run, starts the sequence and so its delay.
            queue.Update();
            // Four frames of 0.1 s make 0.4 s, short of the 0.5 s delay: the sequence is still
            // running and must keep the combat animation from starting.
            for (int frame = 0; frame < 4; frame++)
            {
                PlayerLoop.RunFrame(0.1f);
                queue.Update();
            }
            Assert.True(delay.IsStarted);
            Assert.False(sequenceDone);
            Assert.False(combat.IsStarted);
            // The lane highlight sound belongs to the combat animation, so nothing may be posted
            // while it is held back.
            Assert.Empty(((PostedSounds)(object)sound).Posted);

            // Four more frames bring the total to 0.8 s, past the delay, so the sequence completes
            // and the queue moves on to the combat animation.
            for (int frame = 0; frame < 4; frame++)
            {
                PlayerLoop.RunFrame(0.1f);
                queue.Update();
            }
            Assert.True(sequenceDone);
            Assert.Equal(new[] { 142 }, lanes);
            AudioEventParameters posted = Assert.Single(((PostedSounds)(object)sound).Posted);
            Assert.Equal("Play_UI_Game_Lane_Highlight", posted.EventName);
            // The value carried on the active-lane RTPC is 2, not the lane id 142.
            Assert.Equal(2, posted.RtpcValues[AudioRTPCList.COMBAT_ACTIVELANE_RTPC]);
            // Both animations have run and left the queue.
            Assert.True(queue.IsEmpty());
        }
    }
}
