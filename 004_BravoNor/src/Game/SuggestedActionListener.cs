/*
 * Reports whether the player followed one suggested action. Start subscribes to four gameplay
 * signals; whichever fires first completes the funnel event named by Config with a true or false
 * outcome and unsubscribes all four, so each listener reports once. A card dragged to play counts
 * as true only when the card matches Config, and also the lane and lane order where Config sets
 * them. Ending the turn or keeping a Superblock card reports false, and playing a Superblock card
 * reports true. Config must be assigned before Start, since every handler reads it.
 */
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Core.Utilities;
using BravoNor.CopernicusEvents;
using BravoNor.Engine.Components;
using BravoNor.Progression;
using strange.extensions.command.impl;

namespace BravoNor.Game
{
    public class SuggestedActionListener
    {
        /// <summary>
        /// Supplies the event id, the expected card and the optional lane type and order; the
        /// container sets it before calling Start.
        /// </summary>
        public SuggestedActionTelemetryConfig Config;

        [Inject]
        public CardGuidFinder CardGuidFinder { private get; set; }

        [Inject]
        public FunnelProgressTracker Tracker { private get; set; }

        [Inject]
        public EntityUtils EntityUtils { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        [Inject]
        public EntityDraggedToPlaySuccessSignal PlayCardSignal { private get; set; }

        [Inject]
        public EndTurnSignal EndTurnSignal { private get; set; }

        [Inject]
        public KeepSuperblockCardSignal KeepSuperblockCardSignal { private get; set; }

        [Inject]
        public PlaySuperblockCardSignal PlaySuperblockCardSignal { private get; set; }

        public void Start()
        {
            PlayCardSignal.AddListener(HandleCardPlayed);
            EndTurnSignal.AddListener(HandleEndedTurn);
            KeepSuperblockCardSignal.AddListener(HandleKeepSuperblock);
            PlaySuperblockCardSignal.AddListener(HandlePlaySuperblock);
        }

        private void HandleKeepSuperblock(EntityGestureData gestureData)
        {
            // Only a Superblock card is drawn when this signal is dispatched, which means the peek action was completed
            CompleteEvent(false);
        }

        private void HandlePlaySuperblock(EntityGestureData gestureData)
        {
            // Only a Superblock card is drawn when this signal is dispatched, which means the peek action was completed
            CompleteEvent(true);
        }

        private void HandleEndedTurn()
        {
            CompleteEvent(false);
        }

        private void HandleCardPlayed(EntityGestureData gestureData)
        {
            bool actionTaken = IsActionTaken(gestureData);
            CompleteEvent(actionTaken);
        }

        private void CompleteEvent(bool actionTaken)
        {
            // EventId is stored as an int in the config and cast back to the funnel enum here.
            CopernicusFunnelEventsVersionThree eventID = (CopernicusFunnelEventsVersionThree) Config.EventId;
            Logger.LogDebug("GAME", "Suggested Action " + eventID + ":" + actionTaken);
            Tracker.CompleteEvent(eventID, actionTaken);

            // Unsubscribing from all four signals here is what limits the listener to one report;
            // without it, later plays would complete the event again.
            RemoveListeners();
        }

        private bool IsActionTaken(EntityGestureData gestureData)
        {
            int cardPlayedId = CardGuidFinder.GetAssetId(gestureData.SourceEntity);
            // Starts from the card match and ANDs in each configured check; for example, with
            // LaneType None and LaneOrder Any only the card id decides.
            bool actionTaken = (cardPlayedId == Config.CardGuid);
            if (Config.LaneType != LaneType.None)
            {
                LaneType targetLane = EntityUtils.GetLaneType(gestureData.TargetEntity);
                actionTaken = actionTaken && (targetLane == Config.LaneType);
            }

            if (Config.LaneOrder != LaneOrder.Any)
            {
                bool cardInCorrectPosition = CardIsInCorrectPosition(gestureData);
                actionTaken = actionTaken && cardInCorrectPosition;
            }

            return actionTaken;
        }

        private bool CardIsInCorrectPosition(EntityGestureData gestureData)
        {
            int lanePlayerId = EntityUtils.GetOwnerId(gestureData.SourceEntity);
            int numFighters = EntityUtils.GetNumFightersInLaneForPlayer(gestureData.TargetEntity, lanePlayerId);
            // The position check needs at least two of the owner's fighters in the target lane;
            // with zero or one it fails.
            if (numFighters < 2)
            {
                return false;
            }
            // LaneOrder's underlying integer is compared directly with the gesture's
            // OrderInTargetLocation.
            return ((int) Config.LaneOrder == gestureData.OrderInTargetLocation);
        }

        private void RemoveListeners()
        {
            PlayCardSignal.RemoveListener(HandleCardPlayed);
            EndTurnSignal.RemoveListener(HandleEndedTurn);
            KeepSuperblockCardSignal.RemoveListener(HandleKeepSuperblock);
            PlaySuperblockCardSignal.RemoveListener(HandlePlaySuperblock);
        }
    }
}
