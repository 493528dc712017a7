/*
 * Displays the local player's silver and can count the value up one unit per frame. The mediator
 * snaps the label to the inventory value on registration and on every inventory change.
 * AnimateSilverIncreaseSignal only raises a target, which Update approaches each frame.
 */
using BravoNor.Inventory;
using strange.extensions.mediation.impl;

namespace BravoNor.Common
{
    public class AnimateSilverIncreaseSignal : strange.extensions.signal.impl.Signal<int>
    {
    }

    public class SilverCounterView : View
    {
        public TMPro.TextMeshProUGUI SilverCountLabel;

        //------------------
        public void SetSilverCount( int count )
        {
            SilverCountLabel.text = count.ToString();
        }
    }

    public class SilverCounterViewMediator : Mediator
    {
        /// <summary>
        /// CurrentAmount is the value shown on the label; TargetAmount is the value Update is
        /// counting toward.
        /// </summary>
        private int CurrentAmount;
        private int TargetAmount;

        #region Injections
        //------------------
        [Inject]
        public SilverCounterView View { private get; set; }

        //------------------
        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

        //------------------
        [Inject]
        public PlayerInventoryModifiedSignal PlayerInventoryModifiedSignal { private get; set; }
        
        //------------------
        [Inject]
        public AnimateSilverIncreaseSignal AnimateIncreaseSignal { private get; set; }
        #endregion

        //------------------
        public override void OnRegister()
        {
            PlayerInventoryModifiedSignal.AddListener( UpdateViewToReflectPlayerInventory );
            AnimateIncreaseSignal.AddListener( AnimateIncrease );

            UpdateViewToReflectPlayerInventory();
        }

        //------------------
        public override void OnRemove()
        {
            PlayerInventoryModifiedSignal.RemoveListener( UpdateViewToReflectPlayerInventory );
            AnimateIncreaseSignal.RemoveListener( AnimateIncrease );
        }

        //------------------
        public void UpdateViewToReflectPlayerInventory()
        {
            Engine.Data.PlayerInventory inventory = PlayerInventoryHolder.GetLocalPlayerInventory();
            // Both fields are set to the inventory value, which cancels any count-up still in
            // progress.
            TargetAmount = CurrentAmount = inventory.GetAvailableSilver();
            View.SetSilverCount( CurrentAmount );
        }

        //------------------
        private void AnimateIncrease( int delta )
        {
            // The target is measured from the displayed value. At 100 with delta 5, the label
            // shows 101 through 105 over five frames. A zero or negative delta leaves the target
            // at or below the current value, so nothing moves.
            TargetAmount = CurrentAmount + delta;
        }

        //------------------
        private void Update()
        {
            // Unity calls this every frame, since a StrangeIoC Mediator is a MonoBehaviour. It
            // only counts up, never down.
            if( TargetAmount > CurrentAmount )
            {
                CurrentAmount++;
                View.SetSilverCount( CurrentAmount );
            }
        }
    }
}
