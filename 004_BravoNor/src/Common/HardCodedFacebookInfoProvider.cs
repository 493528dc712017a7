/*
 * Reports that Facebook is never connected and returns an empty Facebook id.
 */
using BravoNor.Engine.Utilities;
using strange.extensions.injector.api;

namespace BravoNor.Common
{
    public class HardCodedFacebookInfoProvider : FacebookInfoProvider
    {
        public HardCodedFacebookInfoProvider()
        {
        }

        public bool IsFacebookConnected()
        {
            return false;
        }

        public string GetFacebookId()
        {
            return string.Empty;
        }
    }
}
