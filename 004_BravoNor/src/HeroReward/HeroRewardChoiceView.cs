/*
 * Drives the hero reward choice screen's animations. It plays intro, left or right selection and
 * card-collect intro and outro states on its Animator, and it turns animator state enter and exit
 * callbacks into signals that listeners use to sequence the flow. It also owns two card-collect
 * sub views that share its animation properties and anchors, stores the choice config with its
 * hero ids, and formats the faction-specific cards-collected text. Awake needs an Animator and a
 * StateMachineBehaviourListener on the same object. SetFaction should come before
 * SetCardsCollectedText, since the faction picks the header string.
 */
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Game;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;

namespace BravoNor.HeroReward
{
    public class HeroRewardChoiceView : strange.extensions.mediation.impl.View
    {

        /// <summary>
        /// Parameters are built from state or trigger names; their Id is what Play and SetTrigger
        /// receive.
        /// </summary>
        private static readonly AnimationParameter IntroAnimation = "Intro";
        private static readonly AnimationParameter LeftSelected = "LeftSelected";
        private static readonly AnimationParameter RightSelected = "RightSelected";
        private static readonly AnimationParameter CollectIntro = "CollectIntro";
        private static readonly AnimationParameter CollectOutro = "CollectOutro";

        public Canvas MainCanvas;
        public HeroRewardOptionView RewardOption1;
        public HeroRewardOptionView RewardOption2;
        public CollectCardsAnimationProperties AnimProperties;
        public Transform CardAnchor;
        public Transform CollectionAnchor;
        public TextMeshProUGUI YouGotCardsText;

        /// <summary>
        /// Hidden from the inspector and constructed in code; Awake gives both sub views the same
        /// animation properties and anchor positions.
        /// </summary>
        [HideInInspector]
        public NewHeroColorCollectCardView CollectCardsView1 = new NewHeroColorCollectCardView();
        
        [HideInInspector]
        public NewHeroColorCollectCardView CollectCardsView2 = new NewHeroColorCollectCardView();
        
        public Signal IntroAnimationDidFinishSignal = new Signal();
        public Signal SelectionMadeAnimationDidFinishSignal = new Signal();
        public Signal CollectIntroFinishSignal = new Signal();
        public Signal CollectOutroFinishSignal = new Signal();

        public List<string> RewardOptionsHeroIds;
        public HeroRewardChoiceConfig HeroRewardChoiceConfig;
        
        private FactionType Faction;
        private Animator Animator;

        protected override void Awake()
        {
            Animator = GetComponent<Animator>();
            var stateMachineBehaviour = GetComponent<StateMachineBehaviourListener>();
            // The intro, collect-intro and collect-outro signals fire when their states are
            // exited, while the selection signal fires on entering the done state.
            stateMachineBehaviour.RegisterExitAction(AnimatorStates.IntroState.Id, HandleIntroAnimationFinished);
            stateMachineBehaviour.RegisterEnterAction(AnimatorStates.DoneState.Id, HandleSelectionMadeAnimationFinished);
            stateMachineBehaviour.RegisterExitAction(AnimatorStates.EnterState.Id, HandleCollectCardIntroFinished);
            stateMachineBehaviour.RegisterExitAction(AnimatorStates.ExitState.Id, HandleCollectCardOutroFinished);

            // Anchor positions are copied once here, so moving the anchor transforms later does
            // not update the sub views.
            SetupCollectCardsView(CollectCardsView1);
            SetupCollectCardsView(CollectCardsView2);
        }

        private void SetupCollectCardsView(NewHeroColorCollectCardView subView)
        {
            subView.AnimProperties = AnimProperties;
            subView.CollectAnchorPosition = CollectionAnchor.position;
            subView.GridAnchorPosition = CardAnchor.position;
        }

        public void SetHeroRewardChoiceConfig(HeroRewardChoiceConfig heroRewardChoiceConfig)
        {
            HeroRewardChoiceConfig = heroRewardChoiceConfig;
            // Keeps a reference to the config's list rather than a copy.
            RewardOptionsHeroIds = HeroRewardChoiceConfig.HeroIds;
        }

        public void PlayIntroAnimation()
        {
            Animator.Play(IntroAnimation.Id);
        }

        public void PlayLeftSelectedAnimation()
        {
            Animator.Play(LeftSelected.Id);
        }

        public void PlayRightSelectedAnimation()
        {
            Animator.Play(RightSelected.Id);
        }

        public void PlayCollectIntro()
        {
            // The collect animations are started through triggers rather than Play, so the
            // animator's transitions decide when they begin.
            Animator.SetTrigger(CollectIntro.Id);
        }

        public void PlayCollectOutro()
        {
            Animator.SetTrigger(CollectOutro.Id);
        }

        private void HandleIntroAnimationFinished(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
        {
            IntroAnimationDidFinishSignal.Dispatch();
        }

        private void HandleSelectionMadeAnimationFinished(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
        {
            SelectionMadeAnimationDidFinishSignal.Dispatch();
        }

        private void HandleCollectCardIntroFinished(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
        {
            CollectIntroFinishSignal.Dispatch();
        }

        private void HandleCollectCardOutroFinished(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
        {
            CollectOutroFinishSignal.Dispatch();
        }

        public void SetFaction(FactionType faction)
        {
            Faction = faction;
        }

        public void SetCardsCollectedText(CardColor color, int numCards, Utilities.LocalizationMapper localizationMapper)
        {
            // Zero cards clears the text instead of showing a count of zero.
            if(numCards == 0)
            {
                YouGotCardsText.text = string.Empty;
                return;
            }

            // Any faction other than Plants gets the zombies header.
            string rewardHeader =
                localizationMapper.TranslateString(Faction == FactionType.Plants ? "Hero_Reward_Cards_Collected_Plants" : "Hero_Reward_Cards_Collected_Zombies");

            string colorText = localizationMapper.TranslateString(CardColorUtils.GetLocString(color));
            // string.Format fills the translated header with the card count as argument 0 and the
            // translated color name as argument 1.
            YouGotCardsText.text = string.Format(rewardHeader, numCards, colorText);
        }
    }
}
