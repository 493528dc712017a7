/*
 * Shows a build version string that BuildViewMediator supplies in a single UI text field.
 */
using strange.extensions.mediation.impl;
using TMPro;

namespace BravoNor.LandingScreen
{
    public class BuildView : View
    {
        public TextMeshProUGUI VersionText;

        public void SetVersionText(string text)
        {
            VersionText.text = text;
        }
    }
}
