/*
 * One selectable hero reward option. It holds the attach point for the option's panel, hides its
 * previs object on Awake, and turns a choose action into a signal that the mediator listens to.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.HeroReward
{
    public class HeroRewardOptionView : View
    {
        public GameObject RewardAttachPoint;
        public GameObject PrevisGameObject;
        public Signal RewardChooseButtonClickedSignal = new Signal();

        protected override void Awake()
        {
            PrevisGameObject.SetActive(false);
        }

        public void HandleChoiceSelected()
        {
            RewardChooseButtonClickedSignal.Dispatch();
        }
    }
}
