using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;

namespace BravoNor.AgeGate
{
    public class AgeTextView : View
    {
        public TextMeshProUGUI Text;

        /// <summary>
        /// Ages of 60 and above all show as "60+", for example 72 shows "60+".
        /// </summary>
        public void SetAgeText(int age)
        {
            if (age >= 60)
            {
                Text.text = "60+";
            }
            else
            {
                Text.text = age.ToString();
            }
        }
    }
}
