using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;
using BravoNor.Game;
using BravoNor.Core.Systems.Utilities;
using BravoNor.CopernicusEvents;
using UnityEngine;

namespace BravoNor.Game
{
  /// <summary>
  /// Turns a one-time-effect play record into a head nod from the owners and a card reveal from the
  /// hand, then reports the play for metrics.
  /// </summary>
  public class PlayOneTimeEffectRecordProcessor
  {
    [Inject] public EntityViewMapper ViewMap { private get; set; }
    [Inject] public EffectAnimationQueue AnimationQueue { private get; set; }
    [Inject] public EffectAnimationFactory AnimationFactory { private get; set; }
    [Inject] public CardTypeUtils CardTypeUtils { private get; set; }
    [Inject] public PlayerEntityFinder PlayerEntityFinder { private get; set; }
    [Inject] public RecordCardPlayedForMetricsSignal RecordCardPlayedForMetricsSignal { private get; set; }

    public virtual void ProcessRecord(PlayOneTimeEffectRecord playRecord)
    {
      // The head nods are queued ahead of the reveal.
      AddHeroReactionAnimations(playRecord);
      AddRevealCardAnimation(playRecord);

      RecordCardPlayedForMetricsSignal.Dispatch(playRecord.CardId);
    }

    private void AddRevealCardAnimation(PlayOneTimeEffectRecord playRecord)
    {
      // This is a lot of data, but cleaning up the Record and Engine structures for this is more than can be done for the current graphic restructure effort
      // Passing in and setting this many values is far from ideal and likely indicates that grouping these values into lists or some other new data structure is
      // an idea to explore
      HandView handView = ViewMap.GetViewObject<HandView>(playRecord.HandId);
      // The hand view builds the reveal animation, so a hand id with no view cannot produce a
      // reveal.
      RevealOneTimeEffectAnimation animation = handView.CreateRevealOneTimeEffectAnimation(AnimationFactory);
      animation.CardId = playRecord.CardId;
      animation.HandId = playRecord.HandId;
      // An effect with no targets is passed -1, the same value used elsewhere to mean no target
      // entity.
      animation.TargetId = playRecord.TargetIds.Count > 0 ? playRecord.TargetIds[0] : -1;
      AnimationQueue.AddAnimation(animation);
    }

    private void AddHeroReactionAnimations(PlayOneTimeEffectRecord record)
    {
      // Only the owning faction reacts. Unlike a lane play, rarity does not change the reaction
      // and the opposing side shows nothing.
      FactionType cardFaction = CardTypeUtils.GetFactionType(record.CardId);
      List<Entity> localPlayerEntities = PlayerEntityFinder.FindPlayerEntitiesOfFaction(cardFaction);

      foreach (Entity playerEntity in localPlayerEntities)
      {
        HeroHeadNodEffectAnimation animation = AnimationFactory.CreateEffectAnimation<HeroHeadNodEffectAnimation>();
        animation.PlayerId = playerEntity.Id;

        AnimationQueue.AddAnimation(animation);
      }
    }
  }
}
