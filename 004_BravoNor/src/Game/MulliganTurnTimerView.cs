/*
 * Shows the mulligan countdown only near its end. The text starts hidden. UpdateTime reveals the
 * text once the remaining time is at or below TimeUntilEndBeforeShowing and formats it, and
 * Deactivate hides it again.
 */
using System;
using TMPro;
using UnityEngine;

namespace BravoNor.Game
{
    public class MulliganTurnTimerView : MonoBehaviour, TurnTimerViewAdapter 
    {
        public TextMeshProUGUI Text;
        public string TimeFormat = "mm:ss";
        public float TimeUntilEndBeforeShowing = 10000;

        public void Awake()
        {
            SetTextVisibility(false);
        }

        public void Activate()
        {
        }

        public void Deactivate()
        {
            SetTextVisibility(false);
        }

        public void UpdateTime(long timeLeft, long duration)
        {
            // Once shown, the text stays visible through later updates; only Deactivate or Awake
            // hide it.
            if (timeLeft <= TimeUntilEndBeforeShowing)
            {
                SetTextVisibility(true);
                SetTimerText(timeLeft);
            }
        }

        private void SetTextVisibility(bool isVisible)
        {
            Text.gameObject.SetActive(isVisible);
        }

        private void SetTimerText(long timeLeft)
        {
            // timeLeft is in milliseconds: 7500 becomes 7.5 seconds added to DateTime's zero
            // value, which the default format shows as 00:07.
            float timerSeconds = timeLeft * 0.001f;
            DateTime timerTime = new DateTime();
            DateTime theTime = timerTime.AddSeconds(timerSeconds);
            Text.text = theTime.ToString(TimeFormat);
        }
    }
}
