/*
 * Runs the post-game reward screens one after another through a state machine built in Init. Start
 * stores the rewards and title key and fires Start. The flow then passes through the
 * no-more-silver explanation, silver, gems and packs, each stage either showing a screen or
 * skipping ahead at once, and finally tells GameOverFlowCoordinator the rewards are finished.
 * Screens report back through the public Handle methods, which only fire events; the current state
 * decides which transition happens.
 */
using BravoNor.Application;
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Inventory;
using BravoNor.Identity;
using BravoNor.GameOver;
using BravoNor.PackOpening;
using BravoNor.Utilities;
using UnityEngine;
using BravoNor.Game;

namespace BravoNor.GameOver
{
    public class RewardsCoordinator
    {
        [Inject] public GameOverFlowCoordinator GameOverCoordinator { private get; set; }
        [Inject] public PackDataConverter PackConverter { private get; set; }
        [Inject] public ShowNoMoreSilverRewardsScreenSignal ShowNoMoreSilverRewardsScreenSignal { private get; set; }
        [Inject] public ShowGameOverRewardsScreenSignal ShowRewardedCurrencySignal { private get; set; }
        [Inject] public ShowGameOverRewardsPremiumScreenSignal ShowRewardedPremiumCurrencySignal { private get; set; }
        [Inject] public ShowRewardedPacksSignal ShowRewardedPacksSignal { private get; set; }
        [Inject] public ShowPackOpeningScreenSignal ShowPackOpeningSignal { private get; set; }
        [Inject] public UserService UserService { private get; set; }

        /// <summary>
        /// Set by Start and read by every stage, so Start must be called before any Handle method.
        /// </summary>
        private Rewards Rewards;
        private GenericStateMachine<RewardsFlowState, RewardsFlowEvent> FlowStateMachine;

        private string TitleLocKey;

        /// <summary>
        /// Init runs after injection, so the state machine exists before Start can fire events into
        /// it.
        /// </summary>
        [PostConstruct]
        public void Init()
        {
            var stateMachine = new GenericStateMachine<RewardsFlowState, RewardsFlowEvent>();
            // The Start handler is registered with AddGlobalEventHandler, while every other
            // handler is tied to a source state.
            stateMachine.AddGlobalEventHandler(RewardsFlowEvent.Start, RewardsFlowState.NoMoreSilverRewards, CheckNoMoreSilverRewards);
            stateMachine.AddEventHandler(RewardsFlowState.NoMoreSilverRewards, RewardsFlowEvent.NoMoreSilverExplanationFinished, RewardsFlowState.SilverRewards, CheckAndShowSilver);
            // The same RewardsCollected event drives three transitions: silver to gems, gems to
            // packs, and packs to finished. HandleSilverComplete, HandleGemsComplete and
            // HandleOpeningPacksComplete therefore have identical effects.
            stateMachine.AddEventHandler(RewardsFlowState.SilverRewards, RewardsFlowEvent.RewardsCollected, RewardsFlowState.GemRewards, CheckAndShowGems);
            stateMachine.AddEventHandler(RewardsFlowState.GemRewards, RewardsFlowEvent.RewardsCollected, RewardsFlowState.PackRewards, CheckAndShowPacks);
            stateMachine.AddEventHandler(RewardsFlowState.PackRewards, RewardsFlowEvent.RewardsCollected, RewardsFlowState.Finished, Finish);
            FlowStateMachine = stateMachine;
        }

        public virtual void Start(Rewards rewards, string titleLocKey)
        {
            Rewards = rewards;
            TitleLocKey = titleLocKey;
            FlowStateMachine.Event(RewardsFlowEvent.Start);
        }

        private void CheckNoMoreSilverRewards()
        {
            // The explanation appears only for a silver-capped reward while the
            // HasSeenAcquiredAllSilver tag is below 1. Otherwise the flow moves straight on to the
            // silver stage.
            if (Rewards.MaxSilverAcquired && UserService.GetTagValue(UserTag.HasSeenAcquiredAllSilver) < 1)
            {
                ShowNoMoreSilverRewardsScreenSignal.Dispatch();
            }
            else
            {
                NoMoreSilverRewardsScreenFinished();
            }
        }

        public void NoMoreSilverRewardsScreenFinished()
        {
            FlowStateMachine.Event(RewardsFlowEvent.NoMoreSilverExplanationFinished);
        }

        private void CheckAndShowSilver()
        {
            if (Rewards.HasSilver())
            {
                ShowSilver();
            }
            else
            {
                // When there is no silver, the screen is skipped by firing the completion event
                // directly.
                HandleSilverComplete();
            }
        }

        private void ShowSilver()
        {
            ShowRewardedCurrencySignal.Dispatch(Rewards, TitleLocKey);
        }

        /// <summary>
        /// This is also called by GameOverRewardsViewMediator once the rewards view finishes its
        /// sequence.
        /// </summary>
        public void HandleSilverComplete()
        {
            FlowStateMachine.Event(RewardsFlowEvent.RewardsCollected);
        }

        private void CheckAndShowGems()
        {
            if (Rewards.HasGems())
            {
                ShowGems();
            }
            else
            {
                HandleGemsComplete();
            }
        }

        private void ShowGems()
        {
            ShowRewardedPremiumCurrencySignal.Dispatch(Rewards, TitleLocKey);
        }

        public void HandleGemsComplete()
        {
            FlowStateMachine.Event(RewardsFlowEvent.RewardsCollected);
        }

        private void CheckAndShowPacks()
        {
            if (Rewards.HasPacks())
            {
                ShowPacks();
            }
            else
            {
                HandleOpeningPacksComplete();
            }
        }

        private void ShowPacks()
        {
            ShowRewardedPacksSignal.Dispatch();
        }

        // from reward packs
        public void HandleShowingPacksComplete()
        {
            // This is the step after the rewarded-packs screen. It converts Rewards.Packs for the
            // pack-opening screen and sets HandleOpeningPacksComplete as its callback, so
            // finishing the opening moves the flow from PackRewards to Finished.
            var packScreenConfig = new PackOpeningScreenConfig
            {
                Packs = PackConverter.ConvertUnopenedBoosterPacks(Rewards.Packs),
                OnComplete = HandleOpeningPacksComplete
            };
            
            ShowPackOpeningSignal.Dispatch(packScreenConfig);
        }

        // from pack opening animation
        public void HandleOpeningPacksComplete()
        {
            // This is reached either from the pack-opening callback or directly when there are no
            // packs.
            FlowStateMachine.Event(RewardsFlowEvent.RewardsCollected);
        }

        /// <summary>
        /// This is the handler for the Finished transition. Calling it directly notifies the
        /// coordinator without moving the state machine.
        /// </summary>
        public void Finish()
        {
            GameOverCoordinator.RewardScreenFinished();
        }
    }
}
