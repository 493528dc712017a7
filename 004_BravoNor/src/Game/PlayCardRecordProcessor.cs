/*
 * Turns a record of a card played to lanes into queued animations and signals. ProcessRecord first
 * queues the card's move into its lane. It then queues hero reactions for the player entities of
 * the card's faction and, for R4 cards, of the opposing faction. Finally it reports the card id
 * for metrics. Zombie cards also dispatch a yard-entry signal during the reaction step.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;
using BravoNor.CopernicusEvents;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Game
{
  public class PlayCardRecordProcessor
  {
    [Inject] public EffectAnimationFactory AnimationFactory { private get; set; }
    [Inject] public EffectAnimationQueue AnimationQueue { private get; set; }
    [Inject] public CardTypeUtils CardTypeUtils { private get; set; }
    [Inject] public PlayerEntityFinder PlayerEntityFinder { private get; set; }
    [Inject] public GameModel GameModel { private get; set; }
    [Inject] public RecordCardPlayedForMetricsSignal RecordCardPlayedForMetricsSignal { private get; set; }
    [Inject] public ZombieEnteredYardSignal ZombieEnteredYardSignal { private get; set; }

    public virtual void ProcessRecord(PlayCardToLanesRecord record)
    {
      AddPlayToLanesAnimation(record);
      AddHeroReactionAnimations(record);

      RecordCardPlayedForMetricsSignal.Dispatch(record.CardId);
    }

    private void AddPlayToLanesAnimation(PlayCardToLanesRecord record)
    {
      // This is a lot of data, but cleaning up the Record and Engine structures for this is more than can be done for the current graphic restructure effort
      // Passing in and setting this many values is far from ideal and likely indicates that grouping these values into lists or some other new data structure is
      // an idea to explore
      bool isNotLocalPlayersCard = !GameModel.IsLocalPlayersCard(record.CardId);
      // The tooltip flag is set only for cards the local player does not own.
      PlayCardToLaneAnimation animation = AnimationFactory.CreateEffectAnimation<PlayCardToLaneAnimation>();
      animation.CardId = record.CardId;
      // Only the first lane id is used; a record with an empty LaneIds list throws here.
      animation.LaneId = record.LaneIds[0];
      animation.HandId = record.HandId;
      animation.OrderInLane = record.OrderInLane;
      animation.ShouldShowToolTip = isNotLocalPlayersCard;
      // The facing comes from the record and is applied when the card view is transformed on the
      // board.
      animation.IsFacedown = record.IsFaceDown;
      AnimationQueue.AddAnimation(animation);
    }

    private void AddHeroReactionAnimations(PlayCardToLanesRecord record)
    {
      FactionType cardFaction = CardTypeUtils.GetFactionType(record.CardId);
      FactionType opposingFaction = FactionUtils.GetOpposingFaction(cardFaction);
      List<Entity> localPlayerEntities = PlayerEntityFinder.FindPlayerEntitiesOfFaction(cardFaction);
      List<Entity> opposingPlayerEntities = PlayerEntityFinder.FindPlayerEntitiesOfFaction(opposingFaction);

      // R4 cards make the card's own faction celebrate and the opposing faction react with a whoa.
      // Any other rarity gives only a head nod from the card's faction, with no reaction from the
      // other side.
      if (CardTypeUtils.IsRarity(record.CardId, RarityValue.R4))
      {
        AddCelebrateAnimations(localPlayerEntities);
        AddWhoaAnimations(opposingPlayerEntities);
      }
      else
      {
        AddHeadNodAnimations(localPlayerEntities);
      }

      // Zombie cards announce a zombie entering the yard, whatever their rarity.
      if(cardFaction == FactionType.Zombies)
      {
        ZombieEnteredYardSignal.Dispatch();
      }
    }

    private void AddHeadNodAnimations(IEnumerable<Entity> players)
    {

      // One animation per player entity; an empty list queues nothing.
      foreach (var player in players)
      {
        HeroHeadNodEffectAnimation animation = AnimationFactory.CreateEffectAnimation<HeroHeadNodEffectAnimation>();
        animation.PlayerId = player.Id;

        AnimationQueue.AddAnimation(animation);
      }
    }

    private void AddWhoaAnimations(IEnumerable<Entity> opposingPlayers)
    {
      foreach (var player in opposingPlayers)
      {
        HeroWhoaEffectAnimation animation = AnimationFactory.CreateEffectAnimation<HeroWhoaEffectAnimation>();
        animation.PlayerId = player.Id;

        AnimationQueue.AddAnimation(animation);
      }
    }

    private void AddCelebrateAnimations(IEnumerable<Entity> players)
    {
      foreach (var player in players)
      {
        HeroCelebrateEffectAnimation animation = AnimationFactory.CreateEffectAnimation<HeroCelebrateEffectAnimation>();
        animation.PlayerId = player.Id;

        AnimationQueue.AddAnimation(animation);
      }
    }
  }
}
