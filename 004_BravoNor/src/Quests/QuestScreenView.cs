/*
 * Unity view for the quest screen: it holds the per-slot panels and animators set in the inspector
 * and turns UI button callbacks into Strange signals for its mediator. ActivePanels,
 * IncomingPanels, PanelAnimators and PanelListenters are all read by the same slot index, so they
 * must keep the same length and order.
 */
using System.Collections.Generic;
using BravoNor.Common;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Quests
{
    public class QuestScreenView : View
    {
        public List<QuestPanelView> ActivePanels;
        public List<QuestPanelView> IncomingPanels;
        public List<Animator> PanelAnimators;

        public Signal BackButtonPressedSignal = new Signal();
        public Signal<int> RefreshButtonPressedSignal = new Signal<int>();
        public Signal ReminderButtonPressedSignal = new Signal();
        public Signal SkuButtonPressedSignal = new Signal();

        [HideInInspector]
        public readonly List<StateMachineBehaviourListener> PanelListenters = new List<StateMachineBehaviourListener>();

        protected override void Awake()
        {
            base.Awake();

            // Make a listener per animator.
            foreach (var animator in PanelAnimators) {
                // GetComponent looks on the animator's own GameObject, and the listener is added
                // at the same index as its animator so the mediator can reach it by slot number.
                var listener = animator.GetComponent<StateMachineBehaviourListener>();
                listener.SetAnimator(animator);
                PanelListenters.Add(listener);
            }
        }

        public void OnBackButtonPressed()
        {
            BackButtonPressedSignal.Dispatch();
        }
        
        /// <summary>
        /// index is the slot number of the panel whose refresh button was pressed; it is passed
        /// unchanged to the mediator's RefreshPanel.
        /// </summary>
        public void OnRefreshButtonPressed(int index)
        {
            RefreshButtonPressedSignal.Dispatch(index);
        }

        public void OnReminderButtonPressed()
        {
            ReminderButtonPressedSignal.Dispatch();
        }

        public void OnSkuButtonPressed()
        {
            SkuButtonPressedSignal.Dispatch();
        }
    }
}
