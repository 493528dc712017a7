/*
 * Displays a counter as the current value over a maximum set in the inspector; a counter of 12
 * with MaxValue 40 shows "12/40".
 */
using strange.extensions.mediation.impl;
using TMPro;

namespace BravoNor.LandingScreen
{
    public class AlmanacCounterView : View
    {
        public TextMeshProUGUI Text;
        public int MaxValue;

        public void SetCounterValue(int counter)
        {
            Text.text = string.Format("{0}/{1}", counter, MaxValue);
        }
    }
}
