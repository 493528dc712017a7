/*
 * Holds the header and message text objects of an out-of-date notice and lets a caller set each of
 * them on its own.
 */
using strange.extensions.mediation.impl;
using TMPro;

namespace BravoNor.LandingScreen
{
    public class AppOutOfDateView : View
    {
        public TextMeshPro MessageText;
        public TextMeshPro HeaderText;

        public void SetHeaderText(string text)
        {
            HeaderText.text = text;
        }

        public void SetMessageText(string text)
        {
            MessageText.text = text;
        }
    }
}
