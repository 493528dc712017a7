/*
 * Shows one quest slot. PopulateData fills in the title, description, reward, progress,
 * reward-tier icon and faction background for an active quest. PopulatePending hides the active
 * elements and shows the coming-soon background, with either the title or a refresh timer.
 * SetRefreshable toggles the refresh button on its own. PopulateData does not reactivate elements
 * that PopulatePending has hidden.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

using TMPro;

namespace BravoNor.Quests
{
    public class QuestPanelView : View
    {
        public TextMeshProUGUI TitleText;
        public TextMeshProUGUI DescriptionText;
        public TextMeshProUGUI ProgressText;
        public TextMeshProUGUI RewardText;
        public TextMeshProUGUI TimerText;
        public TextMeshProUGUI TimerTitleText;
        public Image BackgroundImage;
        public Image RewardIcon;
		public Sprite PlantBackground;
		public Sprite ZombieBackground;
		public Sprite CoopBackground;
        public Sprite ComingSoonBackground;
        public GameObject RefreshButton;
        public List<GameObject> ActiveElements;

        public List<Sprite> RewardLevelIcons;

        /// <summary>
        /// A reward of zero or less shows as blank text. For example, 50 gives "50" and 0 gives "".
        /// </summary>
        private string GetRewardString(int reward)
        {
            return reward > 0 ? reward.ToString() : string.Empty;
        }

		public void PopulateData(string title, string description, int rewardTier, FactionType faction, int reward, int progress, int goal)
        {
            TitleText.text = title;
            DescriptionText.text = description;
            RewardText.text = GetRewardString(reward);
            // Progress 3 with goal 5 shows as "3 / 5". Neither value is clamped.
            ProgressText.text = progress + " / " + goal;

            // A tier outside the icon list, such as -1 or a value equal to the list's Count, keeps
            // whatever icon the image already had.
            if (rewardTier >= 0 && rewardTier < RewardLevelIcons.Count)
            {
                RewardIcon.sprite = RewardLevelIcons[rewardTier];
            }

            // Factions other than Plants, Zombies and All leave the current background sprite in
            // place.
            switch(faction)
            {
                case FactionType.Plants:
                    BackgroundImage.sprite = PlantBackground;
                    break;
                case FactionType.Zombies:
                    BackgroundImage.sprite = ZombieBackground;
                    break;
                case FactionType.All:
                    BackgroundImage.sprite = CoopBackground;
                    break;
            }
        }

        public void SetRefreshable(bool canRefresh)
        {
            RefreshButton.SetActive(canRefresh);
        }

        /// <summary>
        /// Hides every active element, skipping null list entries. When showRefreshTimer is true,
        /// the description goes into the timer text, the title goes into the timer title, and the
        /// plain title text is hidden. Reward and progress texts are cleared either way.
        /// </summary>
        public void PopulatePending(string title, string description, bool showRefreshTimer)
        {
            foreach (var element in ActiveElements)
            {
                if (element == null)
                    continue;

                element.SetActive(false);
            }

            BackgroundImage.sprite = ComingSoonBackground;

            TitleText.text = title;
            DescriptionText.text = description;
            TimerTitleText.text = title;
            TimerText.gameObject.SetActive(showRefreshTimer);
            TitleText.gameObject.SetActive(!showRefreshTimer);
            RewardText.text = string.Empty;
            ProgressText.text = string.Empty;

            if (showRefreshTimer)
            {
                TimerText.text = description;
            }
        }
    }
}
