/*
 * The quest HUD button. It shows a counter, sets an animator flag for new quests, and forwards
 * taps through OnButtonTappedSignal unless interaction has been disabled.
 */
using BravoNor.Game;
using strange.extensions.mediation.impl;
using UnityEngine;
using strange.extensions.signal.impl;
using TMPro;

namespace BravoNor.Quests {
    public class QuestButtonView : View {
        public TextMeshProUGUI CounterText;
        public Animator QuestAnimator;
        
        public readonly Signal OnButtonTappedSignal = new Signal();

        /// <summary>
        /// While this is true, taps are dropped before the signal is raised. This guard is separate
        /// from the mediator's AllowClick.
        /// </summary>
        private bool InteractionDisabled = false;

        /// <summary>
        /// The animator bool "HasNewBool" is set through the parameter's Id.
        /// </summary>
        private readonly AnimationParameter NewQuestParameter = new AnimationParameter { Name = "HasNewBool" };
        
        public void OnButtonTapped() {
            if (InteractionDisabled)
            {
                return;
            }

            OnButtonTappedSignal.Dispatch();
        }

        public void SetCount(int count) {
            // The null checks let the view work without a counter text or an animator assigned.
            if (CounterText != null) {
                CounterText.text = count.ToString();
            }
        }
        public void SetQuestHudState(bool hasNew) {
            if (QuestAnimator != null) {
                QuestAnimator.SetBool(NewQuestParameter.Id, hasNew);
            }
        }

        public void SetInteractionDisabled(bool disable)
        {
            InteractionDisabled = disable;
        }
    }
}
