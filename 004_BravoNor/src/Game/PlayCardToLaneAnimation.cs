/*
 * Moves a played card's view from its hand view into a lane view and places it there in a single
 * step, with no tweening. OnStarted resolves the card, hand and lane views from the ids set by the
 * caller and asks the lane for the card's position before either view changes. It then moves the
 * card between views, repositions the other lane cards, snaps the card into place and turns it to
 * its board form for the lane's type. The animation is complete as soon as OnStarted returns.
 */
using BravoNor.Common;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Components;
using Engine = BravoNor.Engine;
using BravoNor.Game;
using UnityEngine;

namespace BravoNor.Game
{
public class PlayCardToLaneAnimation : EffectAnimation, CardViewProvider
{
    private const float MINIMUM_DISTANCE_BEFORE_SNAPPING = 1f;
    private const float ANIMATION_SPEED = .08f;
    private const float SHOW_TOOL_TIP_TIME = 1f;

    [Inject] public EntityViewMapper EntityViewMapper { private get; set; }
    [Inject] public Engine.EntityModel EntityModel { private get; set; }

    public CardView CardView { get; private set; }
    public int HandId;
    public int CardId;
	  public int LaneId;
	  public int OrderInLane;

    public bool ShouldShowToolTip;
    public bool IsFacedown;

    private bool IsComplete = false;

    private HandView Hand;
    private LaneViewController Lane;

    public override bool IsCompleted()
    {
        return IsComplete;
    }

    public override bool CanYield()
    {
        return IsComplete;
    }

    protected override void OnStarted()
    {
        InitializeViewComponents();

        // The position is computed from the card id and its slot, OrderInLane, before the lane's
        // contents change.
        Vector3 playedLanePosition = Lane.GetLanePositionForCard(CardId, OrderInLane);

        Hand.RemoveFromHand(CardView);
        Lane.AddToLane(CardView, OrderInLane);
        Lane.RepositionCardsExcluding(CardView, OrderInLane);

        // Play the card from last known location to the lane.
        SnapCardIntoPosition(playedLanePosition);
        
        IsComplete = true;
    }

    private void InitializeViewComponents()
    {
        CardView = EntityViewMapper.GetViewObject<CardView>(CardId);
        Hand = EntityViewMapper.GetViewObject<HandView>(HandId);
        Lane = EntityViewMapper.GetViewObject<LaneViewController>(LaneId);
    }

    private void SnapCardIntoPosition(Vector3 playedLanePosition)
    {
        CardView cardView = EntityViewMapper.GetViewObject<CardView>(CardId);
        cardView.GetGameObject().transform.position = playedLanePosition;

        Engine.Entity laneEntity = EntityModel.GetEntityById(LaneId);
        LaneType laneType = LaneUtils.GetLaneTypeFromEntity(laneEntity);
        cardView.TransformOnBoard(IsFacedown, laneType);
    }
}
}
