/*
 * A strange Signal subclass with no payload; listeners learn only that it was dispatched.
 */
using strange.extensions.signal.impl;

namespace BravoNor.ContentDelivery
{
    public class StartAssetBundleDownloadProcessSignal : Signal
    {
        public StartAssetBundleDownloadProcessSignal()
            : base()
        {
        }
    }
}
