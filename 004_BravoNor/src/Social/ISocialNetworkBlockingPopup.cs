/*
 * A blocking popup that can be closed or told that the back button was pressed.
 */
using BravoNor.UI;

namespace BravoNor.Social
{
    public interface ISocialNetworkBlockingPopup
    {
        void OnBackPressed();
        void Close();
    }
}
