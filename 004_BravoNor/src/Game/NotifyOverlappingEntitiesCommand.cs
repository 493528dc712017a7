/*
 * Runs while a card is dragged. It takes the plays cached for the dragged card and lets every
 * target view of those plays react to the drag position. It then marks the dragged card view as
 * over an active target if any of those targets reports a hit.
 */
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Engine.Dtos;
using UnityEngine;

namespace BravoNor.Game
{
    public class NotifyOverlappingEntitiesCommand : HeroesCommand
    {

        [Inject]
        public EntityViewMapper ViewMap { private get; set; }

        [Inject]
        public PlayCache PlayCache { private get; set; }

        [Inject]
        public DragModel DragModel { private get; set; }

        public override void Execute()
        {
            List<Play> plays = PlayCache.GetPlaysForCard(DragModel.CardEntityId);
            // A card with no cached plays leaves its card view untouched.
            if(plays != null)
            {
                bool isOverValidTarget = NotifyOverlappedTargetsOfPlays(plays);
                CardView cardView = ViewMap.GetViewObject<CardView>(DragModel.CardEntityId);
                cardView.SetIsOverActiveTarget(isOverValidTarget);
            }
        }

        private bool NotifyOverlappedTargetsOfPlays(IEnumerable<Play> plays)
        {
            bool isOverValidTarget = false;
            foreach (Play play in plays)
            {
                foreach (int targetId in play.Targets)
                {
                    // The target is notified before the flag is combined, so every target gets its
                    // hover update even after an earlier one returned true; a target listed by
                    // several plays is notified once per play.
                    bool overTarget = NotifyOverlappedTarget(targetId);
                    isOverValidTarget = overTarget || isOverValidTarget;
                }
            }
            return isOverValidTarget;
        }

        private bool NotifyOverlappedTarget(int targetId)
        {
            var viewObject = ViewMap.GetViewObject(targetId);
            // Views that are missing or not targetable count as not overlapped.
            if (viewObject is TargetableViewObject targetViewObject)
                return targetViewObject.HandleCardHover(DragModel.DragPosition);
            return false;
        }
    }
}
