/*
 * Holds the pack opening screen's scene references, bulk-open tuning values and UI signals, and
 * manages the reward panels placed on the snap scroller. Button handlers only raise signals, and
 * the mediator and flow controllers subscribe to them. Panels are cloned from a hidden template
 * and parked under a holding area. Up to three at a time are moved onto the scroller's left,
 * center and right attach points, and only the center one is focused. SetConfig swaps the pack
 * list and announces the change so the mediator can rebuild.
 */
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;

namespace BravoNor.PackOpening
{
    public class PackOpeningOverlayView : View
    {
        public PackOpeningScreenConfig Config;
        public GameObject PanelPrefab;
        public Animator OverlayAnimator;
        public GameObject UnusedPanelHoldingArea;
        public TextMeshProUGUI BulkOpenButtonLabel;
        public GameObject OpenAllButton;
        public string BulkOpenAllKey;
        public string BulkOpenSomeKey;
        public BravoNor.UI.SnapScrollerView SnapScroller;
        /// <summary>
        /// Upper limit on how many packs one open-all batch covers.
        /// </summary>
        public int BulkOpenMaxPacks;
        public float BulkOpenAnimatorSpeed;
        public float BulkOpenPackTapDelay;
        public float BulkOpenRevealAllTapDelay;
        public float BulkOpenSeeRewardsDelay;

        /// <summary>
        /// Panels currently parented to attach points; they are tracked so the next attach can
        /// return them to the holding area.
        /// </summary>
        private readonly List<PackOpeningPanelView> AttachedPanels = new List<PackOpeningPanelView>();
        /// <summary>
        /// Reads through Config, so it throws if Config has not been assigned.
        /// </summary>
        public List<PackOpeningScreenConfig.PackAndRewards> PacksToOpen => Config.Packs;

        public Signal RevealAllTappedSignal = new Signal();
        public Signal CollectRewardsTappedSignal = new Signal();
        public Signal BackButtonTappedSignal = new Signal();
        public Signal OpenAllButtonTappedSignal = new Signal();
        public Signal PacksToOpenChangedSignal = new Signal();

        protected override void Awake()
        {
            base.Awake();

            // Keeps the template itself out of view; clones made from it start inactive too, which
            // is why CreatePanels activates them.
            PanelPrefab.SetActive(false);
        }

        public void OnRevealAllTapped()
        {
            RevealAllTappedSignal.Dispatch();
        }

        public void OnCollectRewardsTapped()
        {
            CollectRewardsTappedSignal.Dispatch();
        }

        public void OnBackButtonTapped()
        {
            BackButtonTappedSignal.Dispatch();
        }

        public void OnOpenAllButtonTapped()
        {
            OpenAllButtonTappedSignal.Dispatch();
        }

        public void SetConfig(PackOpeningScreenConfig config)
        {
            Config = config;
            PacksToOpenChangedSignal.Dispatch();
        }

        public List<PackOpeningPanelView> CreatePanels(int panelCount)
        {
            var panels = new List<PackOpeningPanelView>();

            for (var i = 0; i < panelCount; i++)
            {
                var panel = UnityEngine.Object.Instantiate(PanelPrefab).GetComponent<PackOpeningPanelView>();
                panel.gameObject.SetActive(true);
                // Passing false keeps local position, rotation and scale rather than world ones,
                // so panels fit their new parent's layout.
                panel.transform.SetParent(UnusedPanelHoldingArea.transform, false);
                panels.Add(panel);
            }

            return panels;
        }

        public void AttachPanels(PackOpeningPanelView leftPanel, PackOpeningPanelView centerPanel,
                                 PackOpeningPanelView rightPanel)
        {
            // Every call starts from an empty set, so a null argument leaves that slot empty.
            DetachAllPanels();

            if (leftPanel != null)
            {
                AttachPanel(leftPanel, SnapScroller.LeftPanelAttachPoint.transform);
            }

            if (centerPanel != null)
            {
                AttachPanel(centerPanel, SnapScroller.CenterPanelAttachPoint.transform);
                centerPanel.SetFocusedPanel(true);
            }

            if (rightPanel != null)
            {
                AttachPanel(rightPanel, SnapScroller.RightPanelAttachPoint.transform);
            }
        }

        private void AttachPanel(PackOpeningPanelView panel, Transform parent)
        {
            panel.transform.SetParent(parent, false);

            AttachedPanels.Add(panel);
        }

        private void DetachAllPanels()
        {
            foreach (PackOpeningPanelView packOpeningPanelView in AttachedPanels)
            {
                // Panels destroyed by the mediator compare equal to null under Unity's object
                // equality and are skipped.
                if (null != packOpeningPanelView)
                {
                    packOpeningPanelView.transform.SetParent(UnusedPanelHoldingArea.transform, false);
                    packOpeningPanelView.SetFocusedPanel(false);
                }
            }

            AttachedPanels.Clear();
        }

        public void PrepareForManualScrolling()
        {
            // Shows rewards on each attached panel so the neighbours already display their
            // contents when the player scrolls to them.
            for (var i = 0; i < AttachedPanels.Count; i++)
            {
                var panel = AttachedPanels[i];
                panel.ShowRewards();
            }
        }

        public void ShowOpenAllButton()
        {
            OpenAllButton.SetActive(true);
        }
    }
}
