/*
 * Keeps the gem label in step with the local player's inventory. An inventory change snaps the
 * shown count to the total. An animate request raises a target that Update counts toward, one gem
 * per frame.
 */
using BravoNor.Inventory;
using strange.extensions.injector.api;
using strange.extensions.mediation.impl;
 
namespace BravoNor.Common
{
    public class GemCounterViewMediator : Mediator
    {
        [Inject]
        public GemCounterView View { private get; set; }

        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

        [Inject]
        public PlayerInventoryModifiedSignal PlayerInventoryModifiedSignal { private get; set; }

        [Inject]
        public AnimateGemIncreaseSignal AnimateGemIncreaseSignal { private get; set; }

        private int CurrentAmount;
        private int TargetAmount;

        public GemCounterViewMediator()
        {
        }

        public override void OnRegister()
        {
            PlayerInventoryModifiedSignal.AddListener(UpdateViewToReflectPlayerInventory);
            AnimateGemIncreaseSignal.AddListener(AnimateGemIncrease);

            UpdateViewToReflectPlayerInventory();
        }

        public override void OnRemove()
        {
            PlayerInventoryModifiedSignal.RemoveListener(UpdateViewToReflectPlayerInventory);
            AnimateGemIncreaseSignal.RemoveListener(AnimateGemIncrease);
        }

        public void UpdateViewToReflectPlayerInventory()
        {
            var localPlayerInventory = this.PlayerInventoryHolder.GetLocalPlayerInventory();
            // Setting both fields together stops any animation in progress and shows the true
            // total at once.
            TargetAmount = CurrentAmount = localPlayerInventory.GetTotalGems();
            View.SetGemCount(CurrentAmount);
        }

        /// <summary>
        /// A delta of 5 while 100 is shown sets the target to 105, and the next five frames show
        /// 101 through 105. A zero or negative delta changes nothing, since Update only counts up.
        /// </summary>
        private void AnimateGemIncrease(int delta)
        {
            TargetAmount = CurrentAmount + delta;
        }

        /// <summary>
        /// Mediator is a MonoBehaviour, so Unity calls this every frame.
        /// </summary>
        private void Update()
        {
            if(TargetAmount > CurrentAmount)
            {
                CurrentAmount++;
                View.SetGemCount(CurrentAmount);
            }
        }
    }
}
