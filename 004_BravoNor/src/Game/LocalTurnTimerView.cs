/*
 * Shows a fill meter for the local turn timer only as the timer nears its end. When the time left
 * reaches TimeUntilEndBeforeShowing, UpdateTime scales the meter in and sets its fill between
 * StartPercentage and EndPercentage. When it reaches TimeUntilEndBeforeFlashing, a colour pulse
 * starts, and Update drives that pulse each frame. Deactivate scales the meter out, turns it off
 * when the tween ends and restores its colour. Start captures the scale and colour the meter
 * returns to, so it must run before the meter is first shown.
 */
namespace BravoNor.Game
{
    using UnityEngine;

    public class LocalTurnTimerView : MonoBehaviour, TurnTimerViewAdapter
    {
        public BlockMeterViewComponent FillView;
        public long TimeUntilEndBeforeShowing = 10000L;
        public long TimeUntilEndBeforeFlashing = 3000L;
        public float StartPercentage;
        public float EndPercentage;
        public float FlashSpeed = 3.0f;
        public float ScaleAnimationTime = 0.3f;
        public Color FlashColor = Color.white;

        private bool IsShowing = false;
        private Vector3 ViewScale;
        private Color ViewColor;

        private bool IsFlashing = false;
        private float FlashTime = 0;

        public void Start()
        {
            ViewScale = FillView.transform.localScale;
            ViewColor = FillView.ImageColor;

            DeactivateFillView();
        }

        public void Activate()
        {
        }

        public void Deactivate()
        {
            HideView();
        }

        /// <summary>
        /// The fill is scaled against TimeUntilEndBeforeShowing, not duration. The two thresholds
        /// are checked independently, and time left above the show threshold changes nothing.
        /// </summary>
        public void UpdateTime(long timeLeft, long duration)
        {
            if (timeLeft <= TimeUntilEndBeforeShowing)
            {
                ShowView();
                SetViewFillPercent(timeLeft);
            }

            if (timeLeft <= TimeUntilEndBeforeFlashing)
            {
                StartFlashing();
            }
        }

        /// <summary>
        /// Resets the pulse phase only on the first call, so repeated updates below the threshold
        /// do not restart the flash.
        /// </summary>
        private void StartFlashing()
        {
            if (!IsFlashing)
            {
                IsFlashing = true;
                FlashTime = 0;
            }
        }

        /// <summary>
        /// Linear interpolation by the fraction of the show window that is left. With the default
        /// window of 10000, StartPercentage 1 and EndPercentage 0, a timeLeft of 2500 gives a fill
        /// of 0.25.
        /// </summary>
        private void SetViewFillPercent(long timeLeft)
        {
            float percentTimeLeft = (float)timeLeft / TimeUntilEndBeforeShowing;
            float percent = EndPercentage + (StartPercentage - EndPercentage) * percentTimeLeft;
            FillView.SetFillPercentage(percent);
        }

        /// <summary>
        /// The IsShowing guard makes the pop-in run once per show. The meter starts at zero scale,
        /// and any running tween on it is cancelled before it scales to the captured size.
        /// </summary>
        private void ShowView()
        {
            if (!IsShowing)
            {
                FillView.gameObject.transform.localScale = Vector3.zero;
                FillView.gameObject.SetActive(true);
                LeanTween.cancel(FillView.gameObject);
                LeanTween.scale(FillView.gameObject, ViewScale, ScaleAnimationTime);

                IsShowing = true;
            }
        }

        /// <summary>
        /// Flashing stops and the original colour comes back even when the meter is already hidden.
        /// </summary>
        private void HideView()
        {
            if (IsShowing)
            {
                LeanTween.cancel(FillView.gameObject);
                LeanTween.scale(FillView.gameObject, Vector3.zero, ScaleAnimationTime)
                    .onComplete = DeactivateFillView;
                IsShowing = false;
            }

            StopFlashing();
        }

        private void StopFlashing()
        {
            IsFlashing = false;
            FillView.ImageColor = ViewColor;
        }

        private void DeactivateFillView()
        {
            FillView.gameObject.SetActive(false);
        }

        /// <summary>
        /// Mathf.PingPong bounces FlashTime between 0 and 1, so with FlashSpeed 3 the colour goes
        /// from normal to FlashColor and back every two thirds of a second.
        /// </summary>
        public void Update()
        {
            if (IsFlashing)
            {
                float lerpFactor = Mathf.PingPong(FlashTime, 1.0f);
                FillView.ImageColor = Color.Lerp(ViewColor, FlashColor, lerpFactor);
                FlashTime += (Time.deltaTime * FlashSpeed);
            }
        }
    }
}
