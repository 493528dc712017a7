/*
 * Shows one or more pointer prefabs, either at cards with a configured guid or at a fixed point,
 * and waits until its dismisser fires. OnStarted runs the steps in a required order: create the
 * pointers hidden, subscribe to dismissal, place them, mark only pointed cards in hand as
 * playable, then show them. Dismissal unsubscribes, destroys every pointer and sets the completion
 * flag. Config and Dismisser must be set before it starts, as PointerEventRecordProcessor does.
 */
using System;
using System.Collections.Generic;
using BravoNor.Core.Data;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using strange.extensions.context.api;
using UnityEngine;

namespace BravoNor.Game
{
    public class PointerAnimation : EffectAnimation
    {
        public PointerEventConfig Config;
        
        [Inject]
        public ObjectLifecycleManager ObjectLifecycleManager { private get; set; }
        
        [Inject]
        public ResourceInstantiator ResourceInstantiator { private get; set; }

        public GameEventDismisser Dismisser;
        
        [Inject]
        public EntityModel EntityModel { private get; set; }
        
        [Inject]
        public NonEntityViewMapper NonEntityViewMapper { private get; set; }
        
        [Inject]
        public LaneViewFinder LaneViewFinder { private get; set; }
        
        [Inject]
        public InstanceManager InstanceManager { private get; set; }
        
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject ContextView { private get; set; }

        
        /// <summary>
        /// One entry per instantiated pointer, filled by LoadPrefab and read by every later step.
        /// </summary>
        private readonly List<PointerViewStruct> Pointers = new List<PointerViewStruct>();
        private bool IsComplete;
        
        /// <summary>
        /// Ally hand contents captured in LoadPrefab for every pointer type, because
        /// SetTargetHighlights needs them even when pointers target lanes or a fixed point.
        /// </summary>
        private List<CardView> CardsInHand;

        private struct PointerViewStruct
        {
            public readonly GameObject PointerObject;
            /// <summary>
            /// Null for a pointer placed at the configured fixed coordinates.
            /// </summary>
            public readonly PositionedTarget PointedTarget;

            public PointerViewStruct(GameObject pointerObject, PositionedTarget pointedTarget)
            {
                PointerObject = pointerObject;
                PointedTarget = pointedTarget;
            }
        }

        private void LoadPrefab()
        {
            var handView = NonEntityViewMapper.GetViewObject<HandView>(NonEntityViewId.AllyHand);
            CardsInHand = handView.GetCardsInHand();
            
            // Card searches the ally hand, Lane searches the cards in every lane, and any other
            // type creates a single untargeted pointer. If no card matches the guid, no pointer is
            // created, but the animation still waits for dismissal.
            switch (Config.PointerPositionType) 
            {
                case PointerPositionType.Card:
                    var potentialTargets = new List<PositionedTarget>();
                    FindCardsWithGuid(CardsInHand, potentialTargets);
                    foreach (var target in potentialTargets)
                    {
                        LoadPointer(target);
                    }
                    break;
                case PointerPositionType.Lane:
                    var lanePotentialTargets = new List<PositionedTarget>();
                    var laneViews = LaneViewFinder.FindLaneViews();
                    foreach (var laneView in laneViews)
                    {
                        var cardsInLane = laneView.GetCardsInLane();
                        FindCardsWithGuid(cardsInLane, lanePotentialTargets);
                    }
                    foreach (var potentialTarget in lanePotentialTargets)
                    {
                        LoadPointer(potentialTarget);
                    }
                    // The lane list is handed back to InstanceManager once its cards are
                    // collected, so it is not used after this line.
                    InstanceManager.Return(laneViews);
                    break;
                default:
                    LoadPointer(null);
                    break;
            }
        }
        
        private void LoadPointer(PositionedTarget associatedTarget)
        {
            var pointerObject = ResourceInstantiator.InstantiatePrefabWithoutContextAdd(Config.AssetPath, ContextView);
            // The prefab is rotated by the same angle R that PositionArrows uses for its offset.
            pointerObject.transform.Rotate(0f, 0f, Config.R);
            // Kept hidden until Activate, after positions and highlights are set.
            pointerObject.SetActive(false);
            Pointers.Add(new PointerViewStruct(pointerObject, associatedTarget));
        }

        private void FindCardsWithGuid(IEnumerable<CardView> cardViews, List<PositionedTarget> cardsToPointTo)
        {
            foreach (var cardView in cardViews)
            {
                var entityId = cardView.GetCardEntityId();
                var entity = EntityModel.GetEntityById(entityId);
                var guid = entity.GetComponent<Card>().Guid;
                // Every card with a matching guid is added, so several copies of the same card
                // each get a pointer.
                if (guid == Config.PointedCardGuid)
                {
                    cardsToPointTo.Add(cardView);
                }
            }
        }

        public override bool IsCompleted()
        {
            return IsComplete;
        }

        public override bool CanYield()
        {
            // Never allows yielding, unlike completion, which turns true after dismissal.
            return false;
        }

        protected override void OnStarted()
        {
            LoadPrefab();
            SetupInputHandler();
            PositionArrows();
            SetTargetHighlights();
            Activate();
        }

        private void PositionArrows()
        {
            foreach (var pointer in Pointers)
            {
                var rotation = Quaternion.Euler(0, 0, Config.R);
                // The offset (0, -DistanceFromTarget, -0.1) is rotated by R about z. With R 0 and
                // distance 2 the pointer sits 2 below the target at z -0.1 from it; with R 90 the
                // offset becomes (2, 0, -0.1).
                var rotatedPosition = rotation * new Vector3(0, -Config.DistanceFromTarget, -0.1f);

                var targetPosition = GetTargetPosition(pointer.PointedTarget);
                targetPosition += rotatedPosition;
                pointer.PointerObject.transform.localPosition = targetPosition;
            }
        }

        private void SetTargetHighlights()
        {
            // Every hand card is first made unplayable, and only pointed cards that are in the
            // hand are turned back on, so lane targets and fixed-point pointers leave the whole
            // hand unplayable.
            foreach (var cardInHand in CardsInHand)
            {
                cardInHand.SetPlayable(false);
            }
            foreach (var pointer in Pointers)
            {
                var cardView = pointer.PointedTarget as CardView;
                if (cardView != null && CardsInHand.Contains(cardView))
                {
                    cardView.SetPlayable(true);
                }
            }
        }

        public Vector3 GetTargetPosition(PositionedTarget target)
        {
            // Card targets are queried with all-null arguments; an untargeted pointer uses the
            // config's X, Y and Z.
            return target == null ? new Vector3(Config.X, Config.Y, Config.Z) : target.GetTargetPosition(null, null, null);
        }
        
        private void Activate()
        {
            foreach (var pointer in Pointers)
            {
                pointer.PointerObject.SetActive(true);
            }
        }
        
        private void SetupInputHandler()
        {
            Dismisser.DismissSignal.AddListener(HandleDismissal);
            Dismisser.StartWaitingForDismissal();
        }

        private void HandleDismissal()
        {
            // The listener is removed before completing, so a later dismissal signal cannot run
            // this a second time.
            Dismisser.DismissSignal.RemoveListener(HandleDismissal);
            Dismisser.StopWaitingForDismissal();
            HandleComplete();
        }

        private void HandleComplete()
        {
            foreach (var pointer in Pointers)
            {
                ObjectLifecycleManager.Destroy(pointer.PointerObject);
            }
            IsComplete = true;
        }
    }
}
