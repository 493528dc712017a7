/*
 * Animates one set of card views in two phases. ArrangeInGrid lays the cards out in rows centred
 * on the grid anchor, tweening each horizontally into its slot after a staggered delay.
 * CollectCards moves each card to the collection anchor while shrinking it to zero, with the last
 * card first. Each phase schedules one audio event per card and fires its completion signal after
 * a fixed time from the animation properties. AnimProperties, both anchors and Cards must be set
 * before either phase runs.
 */
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Game;
using BravoNor.UI;
using BravoNor.Utilities;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;

namespace BravoNor.HeroReward
{
    public class NewHeroColorCollectCardView
    {
        public CardColor HeroColor;
        public Vector3 GridAnchorPosition;
        public Vector3 CollectAnchorPosition;
        public CollectCardsAnimationProperties AnimProperties;
        public readonly List<CardView> Cards = new List<CardView>();

        public Signal OnArrangeInGridCompleteSignal = new Signal();
        public Signal OnMoveToCollectionCompleteSignal = new Signal();

        public void ArrangeInGrid()
        {
            int itemsPerRow = AnimProperties.ItemsPerRow;
            float horzSpacing = AnimProperties.HorzSpacing;
            float vertSpacing = AnimProperties.VertSpacing;

            // Half a full row's width, used to centre rows on the anchor: with 4 per row and
            // spacing 2.5 it is 3.75, so columns sit at -3.75, -1.25, 1.25 and 3.75.
            float orientationLeftX = (itemsPerRow - 1) * horzSpacing / 2.0f;
            // Each card starts shifted by minus the anchor's x and is tweened to its grid slot.
            float initialPosOffsetX = -GridAnchorPosition.x;
            for (int cardIndex = 0; cardIndex < Cards.Count; cardIndex++)
            {
                // With 4 per row, card 5 is row 1, column 1, giving offsets x -1.25 and y -1.8
                // with the default spacing.
                int row = cardIndex / itemsPerRow;
                int col = cardIndex % itemsPerRow;

                var offsetVec = new Vector3(col * horzSpacing - orientationLeftX, row * vertSpacing, 0);
                Vector3 gridVec = GridAnchorPosition + offsetVec;
                var cardView = Cards[cardIndex];
                cardView.ShowInHand();
                cardView.SetPosition(gridVec + new Vector3(initialPosOffsetX, 0, 0));
                cardView.GetGameObject().transform.localScale = AnimProperties.CardScale;

                LTDescr desc = TweenFactory.GetInstance().Move(cardView.GetGameObject(), gridVec, AnimProperties.GridTravelTime);
                desc.setEase(AnimProperties.GridTravelCurve);

                // With defaults, card 5 waits 1 × 0.1 + 1 × 0.05 = 0.15 seconds, and card 0 starts
                // at once.
                float delay = col * AnimProperties.TimeDelayBetweenEachColumn + row * AnimProperties.TimeDelayBetweenEachRow;
                desc.delay = delay;

                // The sound uses the same delay so it plays as that card starts to move.
                TweenFactory.GetInstance().DelayedCall(delay, SendCardSlideInAudioEvent);
            }

            // Completion is timed from the start of the phase by a fixed value, not by the end of
            // the last card tween.
            TweenFactory.GetInstance().DelayedCall(AnimProperties.GridTravelCompletionTime, HandleArrangeInGridComplete);
        }

        private void SendCardSlideInAudioEvent()
        {
            
            SoundManager.GetInstance().GenericSoundEvent(AnimProperties.SlideInAudioEvent, null);
        }

        private void HandleArrangeInGridComplete()
        {
            
            OnArrangeInGridCompleteSignal.Dispatch();
        }

        public void CollectCards()
        {
            for (int cardIndex = Cards.Count - 1; cardIndex >= 0; cardIndex--)
            {
                // Runs from 1 for the last card up to Count for the first, so even the first card
                // to leave waits one step: with 3 cards the delays are 0.05, 0.10 and 0.15
                // seconds.
                int curDispatchIndex = Cards.Count - cardIndex;
                float delay = curDispatchIndex * AnimProperties.TimeDelayBetweenEachCardCollect;
                var cardView = Cards[cardIndex];
                var moveDescr = TweenFactory.GetInstance().Move(cardView.GetGameObject(), CollectAnchorPosition, AnimProperties.AlmanacTravelTime);
                moveDescr.delay = delay;
                moveDescr.setEase(AnimProperties.AlmanacTravelCurve);
                // Scaling to zero over the same time and delay makes each card shrink away as it
                // reaches the anchor.
                var scaleDescr = TweenFactory.GetInstance().Scale(cardView.GetGameObject(), Vector3.zero, AnimProperties.AlmanacTravelTime);
                scaleDescr.delay = delay;
                scaleDescr.setEase(AnimProperties.AlmanacScaleCurve);
                TweenFactory.GetInstance().DelayedCall(delay, SendCardCollectAudioEvent);
            }

            // As in the grid phase, the signal fires after a fixed time, not after the last card's
            // tween.
            TweenFactory.GetInstance().DelayedCall(AnimProperties.AlamanacTravelCompletionTime, HandleCollectCardsComplete);
        }

        private void SendCardCollectAudioEvent()
        {
            SoundManager.GetInstance().GenericSoundEvent(AnimProperties.SlideOutAudioEvent, null);
        }

        private void HandleCollectCardsComplete()
        {
           
            OnMoveToCollectionCompleteSignal.Dispatch();
        }
    }
}
