/*
 * Collects the event actions for one effect, preloading each as it is added, and turns them into
 * animations when animation events fire. ExecuteAllCommandsOfType fires every action whose event
 * type matches the trigger, and ExecuteRemainingCommands fires every action not yet activated.
 * Each fired animation is pushed to the front of the queue and tracked as a child. When a child
 * finishes, the container checks that all actions are activated and all children are complete,
 * then calls HandleEnd on every action and dispatches CompleteSignal.
 */
using System.Collections.Generic;
using BravoNor.Engine.Records;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Game
{
    public class AnimationEventCommandContainer
    {
        private readonly List<AnimationEventAction> EventCommands = new List<AnimationEventAction>();
        /// <summary>
        /// This list is only ever added to, so the completion check covers every animation fired
        /// during the container's lifetime.
        /// </summary>
        private readonly List<EffectAnimation> ChildAnimations = new List<EffectAnimation>();

        public readonly Signal CompleteSignal = new Signal();

        [Inject]
        public AnimationEventActionFactory EventActionFactory            
        {
            private get;
            set;
        }

        [Inject]
        public EffectAnimationQueue AnimationQueue
        {
            private get;
            set;
        }

        public virtual AnimationEventAction CreateAndAddCommandForRecord(DataBagRecord record, RecordDataProvider dataProvider)
        {
            var command = CreateCommandForRecord(record, dataProvider);
            AddCommand(command);
            return command;
        }

        public virtual AnimationEventAction CreateCommandForRecord(DataBagRecord record, RecordDataProvider dataProvider)
        {
            return EventActionFactory.CreateCommand(record, dataProvider);
        }

        public virtual void AddCommand(AnimationEventAction command)
        {
            // Preload runs before the action is stored, so actions that cache their animation have
            // it built before any event fires.
            command.Preload();
            EventCommands.Add(command);
        } 

        public void ExecuteAllCommandsOfType(AnimationEventType eventTriggered, int eventId)
        {
            // HasBeenActivated is not checked here, so an action that matches several event ids
            // creates a new animation on each call.
            foreach (var command in EventCommands)
            {
                if (command.EventData.EventType != eventTriggered)
                {
                    continue;
                }

                var animation = command.CreateAnimationForEventId(eventId);
                FireAnimation(animation);
            }
        }

        public void ExecuteRemainingCommands()
        {
            foreach (var command in EventCommands)
            {
                if (command.HasBeenActivated)
                {
                    continue;
                }

                var animation = command.CreateAnimationForRequiredEvent();
                FireAnimation(animation);
            }
        }

        /// <summary>
        /// Activation is checked before the children, so finished animations cannot end the group
        /// while some actions have not fired yet. With no actions and no children, this returns
        /// true.
        /// </summary>
        public bool IsChildAnimationsComplete()
        {
            foreach (AnimationEventAction command in EventCommands)
            {
                if (!command.HasBeenActivated)
                {
                    return false;
                }
            }

            foreach (EffectAnimation animation in ChildAnimations)
            {
                if (!animation.IsCompleted())
                {
                    return false;
                }
            }

            return true;
        }

        private void FireAnimation(EffectAnimation animation)
        {
            animation.CompleteSignal.AddListener(HandleAnimationComplete);
            ChildAnimations.Add(animation);
            // Pushing to the front makes child animations play before anything already waiting in
            // the queue.
            AnimationQueue.AddAnimationToFrontOfQueue(animation);
        }
        
        private void HandleAnimationComplete(EffectAnimation animation)
        {
            // Each animation is unsubscribed on its first completion, so its listener runs at most
            // once.
            animation.CompleteSignal.RemoveListener(HandleAnimationComplete);
            if (IsChildAnimationsComplete())
            {
                CompleteAllCommands();
                CompleteSignal.Dispatch();
            }
        }

        private void CompleteAllCommands()
        {
            foreach (var command in EventCommands)
            {
                command.HandleEnd();
            }
        }
    }
}
