/*
 * Hides its GameObject when the flag is true, shows it otherwise.
 */
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
    public class HideWithHeroView : View
    {
        public void SetHidden(bool hide)
        {
            gameObject.SetActive(!hide);
        }
    }
}
