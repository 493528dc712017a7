/*
 * Supplies the data and services behind the pack-opening panel by listening to the view's request
 * signals, loading a card or hero inspection panel for each of the three reward slots, and
 * tracking taps and reveals until every slot is done. Three counters hold the shared state.
 * RemainingLoadingTasks reaches zero once every panel's avatar is attached, and then the stored
 * completion callback runs. RemainingRewardsToTap reaches zero once every slot has been tapped to
 * start a reveal, and RemainingRewardsToFullyReveal reaches zero once every reveal animation has
 * ended. Taps flow from the inspection panel through PackRewardView.OnRewardTapped and its
 * RewardTappedSignal into HandleRewardTapped, which either starts a reveal or opens the card
 * inspection overlay.
 */
using System;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using BravoNor.UI;
using BravoNor.CardInspection;
using UnityEngine;
using BravoNor.Common;
using BravoNor.Game;
using BravoNor.Utilities;
using BravoNor.Core.Services;

namespace BravoNor.PackOpening
{
    public class PackOpeningPanelViewMediator : Mediator
    {
        private const string MINIINSPECTIONPANEL_PREFAB = "Prefabs/UI/MiniInspectionPanel";
        private const string HEROINSPECTIONPANEL_PREFAB = "Prefabs/UI/MiniHeroPackOpeningInspectionPanel";

        /// <summary>
        /// Localization keys for the banner labels, translated when a reward slot is prepared.
        /// </summary>
        const string NEW_KEY = "NEW_CONTENT";
        const string RARE_KEY = "RARE";
        const string DUPE_KEY = "SECOND_COPY";

        const string PACK_SPIN_SOUND = "Play_PackOpening_PackSpin";
        const string PACK_OPEN_SOUND = "Play_PackOpening_PackOpen";

        [Inject]
        public PackOpeningPanelView View { private get; set; }

        [Inject]
        public ResourceInstantiator ResourceInstantiator { private get; set; }

        [Inject]
        public LocalizationMapper LocalizationMapper { private get;set; }

        [Inject]
        public ShowCardInspectionOverlaySignal ShowCardInspectionOverlaySignal { private get; set; }

        [Inject]
        public GenericSoundSignal GenericSoundSignal { private get; set; }

        [Inject]
        public HeroDataService HeroDataService { private get; set; }

        /// <summary>
        /// Stored by StartRewardLoadingTasks and invoked when RemainingLoadingTasks drops to zero.
        /// </summary>
        private System.Action OnRewardLoadingComplete;
        private int RemainingLoadingTasks;
        private int RemainingRewardsToTap;
        private int RemainingRewardsToFullyReveal;
        
        /// <summary>
        /// Reward tap listeners are not added here; HandleCreateDisplayedRewardsRequested attaches
        /// them to each reward view.
        /// </summary>
        public override void OnRegister()
        {
            View.CreateDisplayedRewardsRequestedSignal.AddListener(HandleCreateDisplayedRewardsRequested);
            View.DestroyDisplayedRewardsRequestedSignal.AddListener(HandleDestroyDisplayedRewardsRequested);
            View.SpinSignal.AddListener(PlayPackBurstSound);
            View.SetFocusSignal.AddListener(HandleSetFocus);
        }

        public override void OnRemove()
        {
            if (View != null)
            {
                View.CreateDisplayedRewardsRequestedSignal.RemoveListener(HandleCreateDisplayedRewardsRequested);
                View.DestroyDisplayedRewardsRequestedSignal.RemoveListener(HandleDestroyDisplayedRewardsRequested);
                View.SpinSignal.RemoveListener(PlayPackBurstSound);
                View.SetFocusSignal.RemoveListener(HandleSetFocus);
            }
        }

        /// <summary>
        /// Forwards focus to the attached inspection panel of each slot; HandleSetFocusInLocation
        /// skips any slot without a reward view.
        /// </summary>
        private void HandleSetFocus(bool inFocus)
        {
            HandleSetFocusInLocation(PackOpeningPanelView.RewardLocation.Left, inFocus);
            HandleSetFocusInLocation(PackOpeningPanelView.RewardLocation.Right, inFocus);
            HandleSetFocusInLocation(PackOpeningPanelView.RewardLocation.Top, inFocus);
        }

        private void HandleSetFocusInLocation(PackOpeningPanelView.RewardLocation location, bool inFocus)
        {
            PackRewardView rewardView = View.GetRewardView(location);

            if (rewardView != null)
            {
                rewardView.SetFocusOnAttachedObject(inFocus);
            }
        }

        private void PlayPackOpeningSound()
        {
            GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(PACK_SPIN_SOUND));
        }

        private void PlayPackBurstSound()
        {
            GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(PACK_OPEN_SOUND));
        }

        private void HandleCreateDisplayedRewardsRequested(System.Action onCompletion)
        {
            // The reward views must exist before the loop, since GetRewardView returns null until
            // CreateRewardViews has run.
            View.CreateRewardViews();
    
            // Runs for locations 0 to 2. The location variable is declared inside the loop, so
            // each tap listener captures its own slot rather than the last value.
            for (var i = 0; i < (int)PackOpeningPanelView.RewardLocation.Right + 1; ++i)
            {
                var location = (PackOpeningPanelView.RewardLocation)i;
                var rewardView = View.GetRewardView(location);
                rewardView.RewardTappedSignal.AddListener(() => HandleRewardTapped(location));
                // Both counters rise by one per slot here, which is three per request. They fall
                // back toward zero in HandleRewardTapped and HandlePackRevealComplete.
                RemainingRewardsToTap++;
                RemainingRewardsToFullyReveal++;
            }

            StartRewardLoadingTasks(View.DisplayedRewards, onCompletion);
        }

        private void StartRewardLoadingTasks(List<PackOpeningScreenConfig.PackRewardDisplay> rewards, Action onComplete)
        {
            // Exactly three rewards are required because there are exactly three slots; any other
            // count throws before a load begins.
            if (rewards.Count != 3)
            {
                throw new Exception("PackOpeningPanelView can only accept exactly three rewards, was passed list with " + rewards.Count + " instead");
            }

            // Throws if avatars from an earlier batch are still pending, since starting again
            // would overwrite the stored callback.
            if (RemainingLoadingTasks != 0)
            {
                throw new Exception("PackOpeningPanelView is attempting to start reward loading while there are still pending load tasks");
            }

            RemainingLoadingTasks = rewards.Count;
            OnRewardLoadingComplete = onComplete;
        
            // Only the Card and Hero types start a load. Each load counts as finished only when
            // the created panel reports its attached avatar.
            for (var i = 0; i < rewards.Count; ++i)
            {
                var reward = rewards[i];
                var viewLocation = (PackOpeningPanelView.RewardLocation)i;

                switch (reward.Type)
                {
                    case PackReward.RewardType.Card:
                        // reward and viewLocation are loop locals, so each async callback sees its
                        // own slot.
                        ResourceInstantiator.InstantiatePrefabAsync<CardInspectionPanelView>(MINIINSPECTIONPANEL_PREFAB, view => HandleMiniInspectionViewCreated(viewLocation, reward, view), null);
                        break;
                    case PackReward.RewardType.Hero:
                        ResourceInstantiator.InstantiatePrefabAsync<HeroInspectionPanelView>(HEROINSPECTIONPANEL_PREFAB, view => HandleMiniHeroInspectionViewCreated(viewLocation, reward, view), null);
                        break;
                }
            }
        }

        private void HandleMiniInspectionViewCreated(PackOpeningPanelView.RewardLocation location, PackOpeningScreenConfig.PackRewardDisplay reward, CardInspectionPanelView view)
        {
            // The listener is added before SetInspectedCard, so an attach signal raised while the
            // card is being set still reaches the handler. AssetId must parse as an Int32, or
            // Int32.Parse throws a FormatException.
            view.AttachedCardChangedSignal.AddListener(attachedObj => HandleMiniInspectionViewAvatarAttached(location, attachedObj));
            view.SetInspectedCard(Int32.Parse(reward.AssetId));
            view.GetComponent<Animator>().SetTrigger("UnrevealedTrigger");
            view.SetFocusedPanel(false);
            view.PlayEnterAnimationImmediately = true;
            view.AudioAuxType = SoundManager.AudioAuxType.PackOpening;

            PackRewardView rewardView = View.GetRewardView(location);
            // Tapping the panel is routed through the slot's OnRewardTapped, so a tap only counts
            // while that slot's reveal button is enabled.
            view.TappedSignal.AddListener(rewardView.OnRewardTapped);
            PrepareAndAttachRewardView(location, reward, view);
        }

        /// <summary>
        /// Same preparation as for cards, except that the hero id is passed as the raw AssetId
        /// string and PlayEnterAnimationImmediately is left unchanged.
        /// </summary>
        private void HandleMiniHeroInspectionViewCreated(PackOpeningPanelView.RewardLocation location, PackOpeningScreenConfig.PackRewardDisplay reward, HeroInspectionPanelView view)
        {
            view.AttachedHeroChangedSignal.AddListener(attachedObj => HandleMiniInspectionViewAvatarAttached(location, attachedObj));
            view.SetInspectedHero(reward.AssetId);
            view.GetComponent<Animator>().SetTrigger("UnrevealedTrigger");
            view.SetFocusedPanel(false);
            view.AudioAuxType = SoundManager.AudioAuxType.PackOpening;

            PackRewardView rewardView = View.GetRewardView(location);
            view.TappedSignal.AddListener(rewardView.OnRewardTapped);
            PrepareAndAttachRewardView(location, reward, view);
        }

        /// <summary>
        /// Finishes one loading task. The avatar gets a Dimmer, reusing an existing one, set to
        /// target 0.1 at once with DimTime 0; PlayReveal later raises the target to 1 with DimTime
        /// 0.5.
        /// </summary>
        private void HandleMiniInspectionViewAvatarAttached(PackOpeningPanelView.RewardLocation location, GameObject attachedObj)
        {
            // Prepare the card avatar
            Dimmer avatarDimmer = attachedObj.GetComponent<Dimmer>();
            if (avatarDimmer == null)
            {
                avatarDimmer = attachedObj.AddComponent<Dimmer>();
            }

            avatarDimmer.ScrapeRenderers();
            avatarDimmer.DimTime = 0f;
            avatarDimmer.SetTarget(0.1f);

            PackRewardView view = View.GetRewardView(location);
            UIUtilities.SetLayerRecursively(attachedObj, view.gameObject.layer);
            view.SetControlledDimmer(avatarDimmer);

            // Called once per slot, so with three slots the count goes 3, 2, 1, 0, and the stored
            // callback runs on the last call.
            HandleLoadingTaskComplete();
        }

        /// <summary>
        /// The banner is hidden now, and only its trigger name and label are stored;
        /// DisplayRequestedBannerType shows it after the reveal animation ends.
        /// </summary>
        private void PrepareAndAttachRewardView(PackOpeningPanelView.RewardLocation location, PackOpeningScreenConfig.PackRewardDisplay reward, RewardInspectionView obj)
        {
            PackRewardView rewardView = View.GetRewardView(location);
            rewardView.SetAttachedRewardViewObject(obj);
            rewardView.HideBanner();
            rewardView.SetRarity(reward.Rarity);

            switch (reward.Banner)
            {
                case PackOpeningScreenConfig.PackRewardDisplay.BannerType.None:
                rewardView.SetBannerTypeNone();
                break;

                case PackOpeningScreenConfig.PackRewardDisplay.BannerType.New:
                rewardView.SetBannerTypeNew(LocalizationMapper.TranslateString(NEW_KEY));
                break;

                case PackOpeningScreenConfig.PackRewardDisplay.BannerType.Rare:
                rewardView.SetBannerTypeRare(LocalizationMapper.TranslateString(RARE_KEY));
                break;

                case PackOpeningScreenConfig.PackRewardDisplay.BannerType.Dupe:
                rewardView.SetBannerTypeDupe(LocalizationMapper.TranslateString(DUPE_KEY));
                break;
            }
        }

        private void HandleLoadingTaskComplete()
        {
            RemainingLoadingTasks--;
            if (RemainingLoadingTasks == 0)
            {
                OnRewardLoadingComplete.Invoke();
            }
        }

        /// <summary>
        /// Destroys only the attached inspection panels; the three PackRewardView objects stay in
        /// place.
        /// </summary>
        private void HandleDestroyDisplayedRewardsRequested()
        {
            DestroyDisplayedReward(PackOpeningPanelView.RewardLocation.Top);
            DestroyDisplayedReward(PackOpeningPanelView.RewardLocation.Left);
            DestroyDisplayedReward(PackOpeningPanelView.RewardLocation.Right);
        }

        private void DestroyDisplayedReward(PackOpeningPanelView.RewardLocation rewardLocation)
        {
            var rewardView = View.GetRewardView(rewardLocation);

            if (rewardView != null)
            {
                rewardView.DestroyAttachedRewardViewObject();
            }
        }

        /// <summary>
        /// There are three cases. A slot whose reveal has finished (CanInspect) opens the
        /// inspection overlay. An unrevealed slot starts its reveal and counts toward all-tapped. A
        /// slot whose reveal is still playing (Revealed but not yet CanInspect) is ignored.
        /// </summary>
        private void HandleRewardTapped(PackOpeningPanelView.RewardLocation location)
        {
            var rewardView = View.GetRewardView(location);

            if (rewardView.CanInspect)
            {
                var cardInspectionConfig = GetCardInspectionConfigForLocation(location);

                // The list is empty when no inspectable slot holds a Card or Hero reward.
                if (cardInspectionConfig.CardsToBeViewed.Count > 0)
                {
                    ShowCardInspectionOverlaySignal.Dispatch(cardInspectionConfig);
                }
            }
            else if (!rewardView.Revealed)
            {
                StartReveal(location);

                // Decremented only on the first tap of each slot, because StartReveal sets
                // Revealed before a second tap can arrive.
                RemainingRewardsToTap--;
                if (RemainingRewardsToTap == 0)
                {
                    View.OnAllRewardsTapped();
                }
            }
        }

        /// <summary>
        /// Walks the slots in Top, Left, Right order and lists a card id for each inspectable one:
        /// card rewards parse AssetId, and hero rewards use the hero's first superpower card. The
        /// start index is the tapped slot's position in that filtered list. For example, with Top
        /// not inspectable, Left a card and Right a hero, tapping Right gives two entries and index
        /// 1.
        /// </summary>
        private CardInspectionOverlayConfig GetCardInspectionConfigForLocation(PackOpeningPanelView.RewardLocation location)
        {
            CardInspectionOverlayConfig config = new CardInspectionOverlayConfig() { Wrapping = false };

            for (var i = 0; i < (int)PackOpeningPanelView.RewardLocation.Right + 1; ++i)
            {
                PackRewardView rewardView = View.GetRewardView((PackOpeningPanelView.RewardLocation)i);
                PackOpeningScreenConfig.PackRewardDisplay rewardDisplayData = View.DisplayedRewards[i];

                if (rewardView.CanInspect && rewardDisplayData.Type == PackReward.RewardType.Card)
                {
                    config.CardsToBeViewed.Add(Int32.Parse(rewardDisplayData.AssetId));

                    // Set the inspected card as the initial card
                    if ((int)location == i)
                    {
                        config.InitiallyViewedCardIndex = config.CardsToBeViewed.Count - 1;
                    }
                }
                else if (rewardView.CanInspect && rewardDisplayData.Type == PackReward.RewardType.Hero)
                {
                    var hero = HeroDataService.GetHero(rewardDisplayData.AssetId);
                    config.CardsToBeViewed.Add(hero.SuperpowerCardIds[0]);

                    // Set the inspected card as the initial card
                    if ((int)location == i)
                    {
                        config.InitiallyViewedCardIndex = config.CardsToBeViewed.Count - 1;
                    }
                }
            }

            return config;
        }

        private void StartReveal(PackOpeningPanelView.RewardLocation location)
        {
            PackRewardView view = View.GetRewardView(location);
            PackOpeningScreenConfig.PackRewardDisplay reward = View.DisplayedRewards[(int)location];
            view.SetFocusOnAttachedObject(true);
            // Revealed is set before the animation starts, so further taps on this slot are
            // ignored while it plays. CanInspect and the banner wait for the completion callback.
            view.Revealed = true;
            view.PlayReveal(reward.Rarity,
                () => {
                    HandlePackRevealComplete(location);
                    view.CanInspect = true;
                    view.DisplayRequestedBannerType();
                });
        }

        /// <summary>
        /// Plays the frame reveal on the attached panel. When the third slot finishes, it tells the
        /// view that all rewards are revealed.
        /// </summary>
        private void HandlePackRevealComplete(PackOpeningPanelView.RewardLocation location)
        {
            PackRewardView view = View.GetRewardView(location);
            view.PlayRevealOnAttachedObject();
            RemainingRewardsToFullyReveal--;
            if (RemainingRewardsToFullyReveal == 0)
            {
                View.OnAllRewardsRevealed();
            }
        }
    }
}
