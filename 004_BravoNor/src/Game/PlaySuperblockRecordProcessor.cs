/*
 * Handles a superblock play record by queuing an end-of-sub-turn animation, dispatching the
 * phase-end signal, and queuing removal of the superblock card from the hand named by the record.
 * The signal is dispatched inside ProcessRecord, after the end animation is queued and before the
 * removal animation is created.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;
using UnityEngine;

namespace BravoNor.Game
{
  public class PlaySuperblockRecordProcessor
  {
    [Inject] public EffectAnimationFactory AnimationFactory { private get; set; }
    [Inject] public EffectAnimationQueue AnimationQueue { private get; set; }
    [Inject] public PlaySuperblockPhaseEndSignal PlaySuperblockPhaseEndSignal { private get; set; }
    [Inject] public EntityViewMapper EntityViewMapper { private get; set; }

    public virtual void ProcessRecord(PlaySuperblockRecord record)
    {
      EndSubTurnStateAnimation animation = AnimationFactory.CreateEffectAnimation<EndSubTurnStateAnimation>();
      AnimationQueue.AddAnimation(animation);

      PlaySuperblockPhaseEndSignal.Dispatch();

      HandView handView = EntityViewMapper.GetViewObject<HandView>(record.HandId);

      // Remove the superblock card from the hand
      RemoveSuperblockFromHandAnimation removeSuperblockFromHandAnimation = AnimationFactory.CreateEffectAnimation<RemoveSuperblockFromHandAnimation>();
      // The hand view is looked up once, at processing time, and handed to the animation.
      removeSuperblockFromHandAnimation.HandView = handView;
      AnimationQueue.AddAnimation(removeSuperblockFromHandAnimation);
    }
  }
}
