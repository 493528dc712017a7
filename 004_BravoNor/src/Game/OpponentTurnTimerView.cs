/*
 * Shows and flashes a thought bubble as the opponent's turn time runs down. UpdateTime shows the
 * bubble once timeLeft reaches TimeUntilEndBeforeShowing and starts flashing at
 * TimeUntilEndBeforeFlashing, recomputing the flash speed on each call. Update animates the flash
 * only after Activate, and Deactivate stops flashing, resets the colour and hides the bubble.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class OpponentTurnTimerView : MonoBehaviour, TurnTimerViewAdapter
    {
        public long TimeUntilEndBeforeShowing = 30000; // The timer will appear when there is less than this time left in the turn
        public long TimeUntilEndBeforeFlashing = 6000; // The timer will flash when there is less than this time left in the turn
        public float InitialFlashSpeed = 1f;
        public float MaxFlashSpeed = 5f;
        public Color FlashColor = Color.red;

        private bool IsActive;
        private bool IsFlashing;
        private float FlashTime;
        private float FlashSpeed;
        public ThoughtBubbleView ThoughtBubble;

        public void Activate()
        {
            IsActive = true;
        }

        public void Deactivate()
        {
            IsFlashing = false;
            IsActive = false;

            ThoughtBubble.SetColor(Color.white);
            ThoughtBubble.SetIsVisible(false);
        }

        public void UpdateTime(long timeLeft, long duration)
        {
            CheckIfShouldShowThoughtBubble(timeLeft);
            CheckIfShouldStartFlashing(timeLeft);
        }

        private void CheckIfShouldStartFlashing(long timeLeft)
        {
            if (timeLeft <= TimeUntilEndBeforeFlashing)
            {
                StartFlashing();
                // Speed is recomputed on every UpdateTime, so the pulse quickens as time runs out.
                FlashSpeed = CalculateFlashSpeed(timeLeft);
            }
        }

        private void CheckIfShouldShowThoughtBubble(long timeLeft)
        {
            // Nothing here hides the bubble again except Deactivate.
            if (timeLeft <= TimeUntilEndBeforeShowing)
            {
                ThoughtBubble.SetIsVisible(true);
            }
        }

        private float CalculateFlashSpeed(long timeLeft)
        {
            // Linear from InitialFlashSpeed at the flash threshold to MaxFlashSpeed at zero: with
            // the defaults 1, 5 and 6000, timeLeft 3000 gives 5 + (-4 × 3000 / 6000) = 3.
            return MaxFlashSpeed + (InitialFlashSpeed - MaxFlashSpeed) * timeLeft / TimeUntilEndBeforeFlashing;
        }

        public void Update()
        {
            if (IsActive)
            {
                UpdateFlash();
            }
        }

        private void UpdateFlash()
        {
            if (IsFlashing)
            {
                // PingPong turns the ever-growing FlashTime into 0 to 1 and back, so one
                // white-to-flash-to-white cycle lasts 2 / FlashSpeed seconds, e.g. 0.4 s at speed
                // 5.
                float t = Mathf.PingPong(FlashTime, 1f);

                Color newColor = Color.Lerp(Color.white, FlashColor, t);
                ThoughtBubble.SetColor(newColor);

                FlashTime += Time.deltaTime * FlashSpeed;
            }
        }

        private void StartFlashing()
        {
            // Only the first call resets FlashTime, so repeated UpdateTime calls continue the
            // current pulse rather than restarting it.
            if (!IsFlashing)
            {
                IsFlashing = true;
                FlashTime = 0f;
            }
        }
    }
}
