using UnityEngine;

namespace IxlaRia
{
    /// <summary>
    /// A friend's profile: the name and the presence status.
    /// </summary>
    public class PlayerProfileView : ScreenView
    {
        [SerializeField]
        public GameObject NameText;
        [SerializeField]
        public GameObject StatusText;

        public void Show(string displayName, string status)
        {
            CarrotViewHandlerBase.SetTextDisplay(NameText, displayName);
            CarrotViewHandlerBase.SetTextDisplay(StatusText, status);
        }
    }
}
