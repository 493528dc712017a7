/*
 * Shows a timed tooltip when an opponent's card is revealed, reusing tooltip views through a stack
 * pool. Each shown tooltip is positioned at the card, hides itself once the configured reveal time
 * has passed, and its hidden signal pushes it back onto the pool for the next reveal.
 */
using System.Collections;
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Core.Utilities;
using strange.extensions.context.api;
using UnityEngine;

namespace BravoNor.Game
{
    public class InGameCardTooltipManager
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject RootView { private get; set; } 

        [Inject]
        public GameModel GameModel { private get; set; }

        [Inject]
        public ResourceInstantiator ResourceInstantiator { private get; set; }

        [Inject]
        public AsyncScheduler JobScheduler { private get; set; }

        [Inject]
        public GameConfig GameConfig { private get; set; }

        private readonly Stack<CardToolTipViewComponent> TooltipPool = new Stack<CardToolTipViewComponent>();

        public void ShowOnRevealTooltip(CardView card)
        {
            int cardEntityId = card.GetCardEntityId();
            bool isLocalPlayer = GameModel.IsLocalPlayersCard(cardEntityId);
            // Only cards the local player does not own get a reveal tooltip.
            if (isLocalPlayer) {
                return;
            }
            ShowTooltip(card,cardEntityId);
        }
    

        private void ShowTooltip(ViewObject card, int cardId)
        {
            var tooltip = AcquireTooltip();
            // The listener is added on every show and removed in HandleTooltipHidden, so a pooled
            // tooltip that is reused carries exactly one listener at a time.
            tooltip.HiddenSignal.AddListener(HandleTooltipHidden);
            tooltip.Show(cardId);
            // The tooltip is placed from the card's world position at the moment of showing and is
            // not updated if the card moves later.
            var gravePosition = card.GetGameObject().transform.position;
            tooltip.UpdatePositionFromGravestone(gravePosition);
            JobScheduler.ScheduleCoroutine(RunTooltipTimer(tooltip));
        }

        private void HandleTooltipHidden(CardToolTipViewComponent tooltip)
        {
            tooltip.HiddenSignal.RemoveListener(HandleTooltipHidden);
            TooltipPool.Push(tooltip);
        }

        private CardToolTipViewComponent AcquireTooltip()
        {
            // A pooled tooltip is reused before a new one is created, so the number of
            // instantiated tooltips only reaches the largest count shown at once.
            if (TooltipPool.Count > 0) {
                return TooltipPool.Pop();
            }
            // New tooltips are created from the prefab resource as children of the context root
            // view.
            var tooltip = ResourceInstantiator.InstantiatePrefab<CardToolTipViewComponent>("Prefabs/UI/Game/ToolTipUI", RootView);
            return tooltip;
        }


        private IEnumerator RunTooltipTimer(CardToolTipViewComponent tooltip)
        {
            // The delay is read from the game-pace config when the coroutine starts, so a config
            // change affects only tooltips shown afterwards.
            float time = GameConfig.GamePaceConfig.RevealTooltipTime;
            yield return new WaitForSeconds(time);
            tooltip.Hide();
        }
    }
}
