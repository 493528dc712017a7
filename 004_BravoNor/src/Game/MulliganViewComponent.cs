/*
 * The local player's mulligan screen: it holds the cards on offer, a refresh button beside each
 * card and the done button, and it answers hit tests for the mediator. StartMulligan spawns the
 * scrim, plays the enter triggers and enables the collider. AddCard places each card's button and
 * records it by card entity id. VisualEndMulligan plays the exit triggers and disables the
 * collider. EndMulligan then destroys the scrim and the buttons and clears all lists. Cards,
 * Buttons and CardToButtonMap stay in step, except that the mediator removes a map entry when its
 * button is used.
 */
using System.Collections.Generic;
using BravoNor.Common;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using TouchScript.Gestures;
using UnityEngine;

namespace BravoNor.Game
{
    [RequireComponent(typeof(TapGesture))]
    public class MulliganViewComponent : View, MulliganView, ViewObject
    {
        [HideInInspector]
        public TapGesture TapGesture;

        /// <summary>
        /// Cards in the order offered; index i matches CardPositions[i], and ReplaceCard keeps a
        /// swapped card in the same slot.
        /// </summary>
        public List<CardView> Cards = new List<CardView>();

        public List<Vector3> CardPositions;

        public List<SimpleTapOnceButtonView> Buttons = new List<SimpleTapOnceButtonView>();

        /// <summary>
        /// Keyed by card entity id and used for button hit tests. Removing an entry stops that
        /// button from being hit, while the button stays in Buttons until it is destroyed.
        /// </summary>
        public Dictionary<int, SimpleTapOnceButtonView> CardToButtonMap = new Dictionary<int, SimpleTapOnceButtonView>();

        public string RefreshButtonPrefab;

        public string ScrimPrefab;

        public MulliganDropAnimationProperties DropAnimProperties;

        public LocalDrawCardForMulliganAnimationProperties DrawCardAnimProperties;

        /// <summary>
        /// Offset added to a card slot's position to place that card's refresh button.
        /// </summary>
        public Vector3 DoneButtonOffsetFromCard = new Vector3(0, -1.2f, 0);
        
        public MecanimControlledViewComponent SpeechBubble;
        public MecanimControlledViewComponent DoneButton;

        public TextMeshProUGUI SpeechBubbleText;
        
        public TurnTimerViewController MulliganTimerView;
        
        public Signal MulliganStartedSignal = new Signal();
        
        private MecanimControlledViewComponent Scrim;

        private bool IsActive = false;

        protected override void Awake()
        {
            base.Awake();
            TapGesture = GetComponent<TapGesture>();
        }

        public void SetSpeechBubbleTextString(string text)
        {
            SpeechBubbleText.text = text;
        }

        public void StartMulligan(ResourceInstantiator instantiator)
        {
            IsActive = true;
            
            // The scrim is created per mulligan and destroyed in EndMulligan, so StartMulligan
            // must run before either end method.
            Scrim = instantiator.InstantiatePrefab<MecanimControlledViewComponent>(ScrimPrefab, gameObject);

            SpeechBubble.SendTrigger(AnimatorParameters.EnterTrigger);
            DoneButton.SendTrigger(AnimatorParameters.EnterTrigger);
            
            Scrim.SendTrigger(AnimatorParameters.EnterTrigger);

            GetComponent<BoxCollider>().enabled = true;

            MulliganStartedSignal.Dispatch();
        }

        public void VisualEndMulligan()
        {
            SpeechBubble.SendTrigger(AnimatorParameters.HiddenTrigger);
            DoneButton.SendTrigger(AnimatorParameters.HiddenTrigger);
            
            Scrim.SendTrigger(AnimatorParameters.NextTrigger);

            MulliganTimerView.StopObservingTimer();
            
            // HandleTapped runs on every button in Buttons, including those already tapped through
            // the mediator.
            foreach (var button in Buttons)
            {
                button.HandleTapped();
            }
            
            // Undoes the collider enable done in StartMulligan.
            GetComponent<BoxCollider>().enabled = false;
        }

        public void EndMulligan(ObjectLifecycleManager killer)
        {
            IsActive = false;
            
            killer.Destroy(Scrim);

            // Card views are only dropped from the list here, not destroyed;
            // EndMulliganPrematurely deletes them first.
            Cards.Clear();
            foreach (var button in Buttons)
            {
                killer.Destroy(button.gameObject);
            }
            Buttons.Clear();
            CardToButtonMap.Clear();
        }

        public void EndMulliganPrematurely(ObjectLifecycleManager killer, CardViewDeleter cardDeleter)
        {
            IsActive = false;
            
            // Cards must be deleted before EndMulligan clears the list, or their views would no
            // longer be tracked.
            foreach (var card in Cards)
            {
                cardDeleter.DeleteCard(card);
            }
            
            EndMulligan(killer);
        }

        public void AddCard(CardView cardView, int index, ResourceInstantiator instantiator)
        {
            // index selects the slot in CardPositions and must be within its range.
            SimpleTapOnceButtonView button = instantiator.InstantiatePrefab<SimpleTapOnceButtonView>(RefreshButtonPrefab, gameObject);
            button.transform.position = CardPositions[index] + DoneButtonOffsetFromCard;

            Buttons.Add(button);
            Cards.Add(cardView);
            // A second card with the same entity id replaces the first card's map entry, while
            // both buttons stay in Buttons.
            CardToButtonMap[cardView.GetCardEntityId()] = button;
        }

        /// <summary>
        /// Returns the last card in list order that overlaps pos, or null when none does.
        /// </summary>
        public CardView GetCardTappedAt(Vector3 pos)
        {
            CardView card = null;
            foreach (CardView c in Cards)
            {
                if (c.Overlaps(pos))
                {
                    card = c;
                }
            }
            return card;
        }
        
        /// <summary>
        /// Returns the entity id of the card whose refresh button overlaps pos, or -1 when no
        /// mapped button does; among overlapping buttons, map order decides.
        /// </summary>
        public int GetCardAssociatedWithButton(Vector3 pos)
        {
            foreach (var pair in CardToButtonMap)
            {
                if (pair.Value.Overlaps(pos))
                {
                    return pair.Key;
                }
            }
            return -1;
        }

        /// <summary>
        /// Tests only the done button's 2D collider.
        /// </summary>
        public bool HasTappedButton(Vector3 pos)
        {
            return DoneButton.GetComponent<BoxCollider2D>().OverlapPoint(pos);
        }

        public GameObject GetGameObject()
        {
            return gameObject;
        }

        /// <summary>
        /// Reports no overlap for any point.
        /// </summary>
        public bool Overlaps(Vector2 point)
        {
            return false;
        }

        /// <summary>
        /// oldCard must be in Cards, or IndexOf returns -1 and Insert throws. Inserting at i moves
        /// oldCard to i+1, and removing it leaves newCard at i: replacing B in [A,B,C] with X gives
        /// [A,X,B,C] and then [A,X,C]. The new card is then snapped to slot i at the draw
        /// animation's final scale.
        /// </summary>
        public void ReplaceCard(CardView oldCard, CardView newCard)
        {
            int i = Cards.IndexOf(oldCard);
            
            Cards.Insert(i, newCard);
            Cards.Remove(oldCard);

            Vector3 scale = GetDrawCardAnimProperties().FinalScale;
            newCard.GetGameObject().transform.localScale = scale;
            newCard.GetGameObject().transform.position = CardPositions[i];
        }
        
        public List<CardView> GetCards()
        {
            return Cards;
        }

        public List<Vector3> GetCardPositions()
        {
            return CardPositions;
        }

        public MulliganDropAnimationProperties GetDropAnimProperties()
        {
            return DropAnimProperties;
        }

        public LocalDrawCardForMulliganAnimationProperties GetDrawCardAnimProperties()
        {
            return DrawCardAnimProperties;
        }

        public bool GetIsActive()
        {
            return IsActive;
        }
    }
}
