/*
 * Shows the sun dropper for the amount gained, optionally zeroing the sun counter first. When the
 * dropper's end event fires, it hides the dropper, sets the counter to AvailableSun, plays the
 * increment effect and completes. The listener is removed inside the handler, so each start is
 * answered once.
 */
using BravoNor.Engine;
using BravoNor.Common;
using UnityEngine;
using BravoNor.Core.Systems.Utilities;

namespace BravoNor.Game
{
    public class SetAvailableSunAnimation : EffectAnimation
    {
        private bool Complete;

        public SunCountView SunView;
        public SunDropperView SunDropperView;
        public bool IsLocal;
        public int AmountGained;
        public int AvailableSun;
        public bool ResetSunAtBeginning;

        public override bool IsCompleted()
        {
            return Complete;
        }


        public override bool CanYield()
        {
            return Complete;
        }

        protected override void OnStarted()
        {
            if (ResetSunAtBeginning)
            {
                SunView.SetAvailableSun(0);
            }

            // Only x and y are reset to zero; z keeps the dropper's current depth.
            SunDropperView.transform.position = new Vector3(
                0f,
                0f,
                SunDropperView.transform.position.z);

            SunDropperView.OnAnimationEnd.AddListener(HandleEndOfAnimation);
            SunDropperView.Show(AmountGained, IsLocal);
        }

        private void HandleEndOfAnimation()
        {
            SunDropperView.OnAnimationEnd.RemoveListener(HandleEndOfAnimation);
            SunDropperView.Hide();
            SunView.SetAvailableSun(AvailableSun);
            SunView.DoIncrementAnimation();
            Complete = true;

            CompleteSignal.Dispatch(this);
        }

    }
}
