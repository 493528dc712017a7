/*
 * Connects one card view to the game-wide highlight, playability and hover events. Registration
 * subscribes handlers to the entity signals and the view's hover event, and forwards the view's
 * fullscreen start and stop signals to the card animation model. OnRemove undoes each
 * subscription. Signals that carry an entity id reach every card mediator, so each handler first
 * checks that the id belongs to this view's card before touching the view.
 */
using strange.extensions.mediation.impl;
using BravoNor;
using BravoNor.Utilities;

namespace BravoNor.Game
{
    public class CardViewMediator : Mediator
    {
        [Inject]
        public CardViewComponent View { private get; set; }

        [Inject]
        public EntityBecameValidAllyTargetSignal EntityBecameValidAllyTargetSignal { private get; set; }

        [Inject]
        public EntityBecameValidEnemyTargetSignal EntityBecameValidEnemyTargetSignal { private get; set; }

        [Inject]
        public EntityBecameEffectSourceSignal EntityBecameEffectSourceSignal { private get; set; }

        [Inject]
        public DeactivateHighlightSignal DeactivateHighlightSignal { private get; set; }

        [Inject]
        public EntityBecamePlayableSignal EntityBecamePlayableSignal { private get; set; }

        [Inject]
        public EntityBecameUnplayableSignal EntityBecameUnplayableSignal { private get; set; }

        [Inject]
        public DeactivatePlayableHighlightSignal DeactivatePlayableHighlightSignal { private get; set; }

        [Inject]
        public PvZcard.Game.CardAnimationModel CardAnimationModel { private get; set; }

        [Inject]
        public HoveredOverItemTracker HoveredOverItemTracker { private get; set; }

        /// <summary>
        /// Each AddListener here has a matching RemoveListener in OnRemove. A subscription added
        /// here without a matching removal would keep calling into a view after it is removed.
        /// </summary>
        public override void OnRegister()
        {
            EntityBecameValidAllyTargetSignal.AddListener(HandleEntityBecameValidAllyTarget);
            EntityBecameValidEnemyTargetSignal.AddListener(HandleEntityBecameValidEnemyTarget);
            EntityBecameEffectSourceSignal.AddListener(HandleEntityBecameEffectSource);
            DeactivateHighlightSignal.AddListener(HandleDeactivateHighlight);
            EntityBecamePlayableSignal.AddListener(HandleEntityBecamePlayable);
            EntityBecameUnplayableSignal.AddListener(HandleEntityBecameUnplayable);
            DeactivatePlayableHighlightSignal.AddListener(HandleDeactivatePlayableHighlight);
            View.CardHoverStateChanged += OnCardHoverStateChanged;

            // The model's own methods are the listeners, so fullscreen requests from the view go
            // straight to the model without passing through this mediator.
            View.FullscreenStartSignal.AddListener(CardAnimationModel.StartFullScreen);
            View.FullscreenStopSignal.AddListener(CardAnimationModel.StopFullscreen);
        }

        public override void OnRemove()
        {
            EntityBecameValidAllyTargetSignal.RemoveListener(HandleEntityBecameValidAllyTarget);
            EntityBecameValidEnemyTargetSignal.RemoveListener(HandleEntityBecameValidEnemyTarget);
            EntityBecameEffectSourceSignal.RemoveListener(HandleEntityBecameEffectSource);
            DeactivateHighlightSignal.RemoveListener(HandleDeactivateHighlight);
            EntityBecamePlayableSignal.RemoveListener(HandleEntityBecamePlayable);
            EntityBecameUnplayableSignal.RemoveListener(HandleEntityBecameUnplayable);
            DeactivatePlayableHighlightSignal.RemoveListener(HandleDeactivatePlayableHighlight);
            View.CardHoverStateChanged -= OnCardHoverStateChanged;

            View.FullscreenStartSignal.RemoveListener(CardAnimationModel.StartFullScreen);
            View.FullscreenStopSignal.RemoveListener(CardAnimationModel.StopFullscreen);
        }

        /// <summary>
        /// A signal for any other id returns early. For example, an ally-target signal for entity 7
        /// changes only the view whose card entity id is 7.
        /// </summary>
        private void HandleEntityBecameValidAllyTarget(int entityId)
        {
            if (View.GetCardEntityId() != entityId)
            {
                return;
            }

            View.SetTargetState(TargetState.AllyTarget);
        }

        private void HandleEntityBecameValidEnemyTarget(int entityId)
        {
            if (View.GetCardEntityId() != entityId)
            {
                return;
            }

            View.SetTargetState(TargetState.EnemyTarget);
        }

        private void HandleEntityBecameEffectSource(int entityId)
        {
            if (View.GetCardEntityId() != entityId)
            {
                return;
            }

            View.HandleCardBecameEffectSource();
        }

        /// <summary>
        /// No entity id is checked here, so one dispatch hides the target highlight on every
        /// registered card.
        /// </summary>
        private void HandleDeactivateHighlight()
        {
            View.SetTargetState(TargetState.Hidden);
        }

        /// <summary>
        /// The playable and unplayable signals set the same flag on the view, true and false
        /// respectively, and again only for the matching card.
        /// </summary>
        private void HandleEntityBecamePlayable(int entityId)
        {
            if (View.GetCardEntityId() != entityId)
            {
                return;
            }

            View.SetPlayable(true);
        }

        private void HandleEntityBecameUnplayable(int entityId)
        {
            if (View.GetCardEntityId() != entityId)
            {
                return;
            }

            View.SetPlayable(false);
        }

        /// <summary>
        /// Like HandleDeactivateHighlight, this clears the playability highlights on every card,
        /// not on a single entity.
        /// </summary>
        private void HandleDeactivatePlayableHighlight()
        {
            View.ClearPlayabilityHighlights();
        }

        /// <summary>
        /// The sender is cast with as, so a sender that is not a CardView reaches the tracker as
        /// null. While the card overlaps, its distance to the collider center is passed to the
        /// tracker each time the event fires. Once it stops overlapping, tracking for that card
        /// ends.
        /// </summary>
        private void OnCardHoverStateChanged(object sender, CardHoverStateChangedEventArgs e)
        {
            var cardView = sender as CardView;

            if (e.IsCardOverlapping)
            {
                HoveredOverItemTracker.TrackHoveredOverItem(cardView, e.DistanceToColliderCenter);
            }
            else
            {
                HoveredOverItemTracker.StopTracking(cardView);
            }
        }
    }
}
