using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.PVP
{
    /// <summary>
    /// Combines a profile badge, instantiated from a prefab in Awake, with one of two progress
    /// displays. SetData picks the max-tier view or the bar view from IsMaxTier and remembers it.
    /// The animation calls go to whichever view was picked, while RankUp and TierUp always go to
    /// the badge and the bar view. SetData must run before any animation call, because the choice
    /// is made there.
    /// </summary>
    public class PvpRankWidgetView : MonoBehaviour
    {
        public GameObject ProfileViewPrefab;
        public RectTransform ProfileViewParent;
        private PvpProfileView ProfileViewInstance;
        public PvpMaxTierView MaxTierView;
        public PvpRankProgressView ProgressView;
        /// <summary>
        /// Null until SetData runs; both PvpMaxTierView and PvpRankProgressView implement this
        /// interface.
        /// </summary>
        private AnimatedPvpRankProgressView ProgressViewToUse;
        
        public void Awake()
        {
            // The badge is created on every Awake, unlike the lazy creation in
            // PvpProfileInstantiatingView.
            GameObject instance = Instantiate(ProfileViewPrefab);
            instance.transform.SetParent(ProfileViewParent, false);
            ProfileViewInstance = instance.GetComponent<PvpProfileView>();
        }

        public void SetData(PvpRankProfileData data)
        {
            ProfileViewInstance.SetData(data);

            if(data.IsMaxTier)
            {
                SetMaxTierData(data);
                ProgressViewToUse = MaxTierView;
            }
            else
            {
                SetScrubData(data);
                ProgressViewToUse = ProgressView;
            }         
        }

        public void RankUp()
        {
            ProfileViewInstance.RankUp();
            // Goes to ProgressView even at max tier, which is why SetMaxTierData also gives it
            // data.
            ProgressView.RankUp();
        }

        public void TierUp()
        {
            ProfileViewInstance.TierUp();
            ProgressView.TierUp();
        }

        private void SetScrubData(PvpRankProfileData data)
        {
            ProgressView.SetVisibility(true);
            ProgressView.SetData(data);
            MaxTierView.SetVisibility(false);
        }

        private void SetMaxTierData(PvpRankProfileData data)
        {
            MaxTierView.SetVisibility(true);
            MaxTierView.SetData(data);

            ProgressView.SetVisibility(false);
            // The hidden progress view still gets the data, so its CurrentData is set when RankUp
            // or TierUp reach it.
            ProgressView.SetData(data);
        }

        public void AnimateSingleStarGain(Action singleStarGainComplete)
        {
            ProgressViewToUse.AnimateSingleStarGain(singleStarGainComplete);
        }

        public void AnimateSingleStreakStarGain(Action singleStreakStarGainComplete)
        {
            ProgressViewToUse.AnimateSingleStreakStarGain(singleStreakStarGainComplete);
        }

        public void AnimateSingleStarLoss(Action singleStarLossComplete)
        {
            ProgressViewToUse.AnimateSingleStarLoss(singleStarLossComplete);
        }
    }
}
