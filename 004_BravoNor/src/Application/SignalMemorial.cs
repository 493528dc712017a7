/*
 * Remembers whether AssetBundleDownloadCompleteSignal has fired, so that subscribers arriving late
 * still get called. CreateSignalMemorialCommand's only effect is having a memorial injected, and
 * the wait command subscribes through it.
 */
using BravoNor.ContentDelivery;
using strange.extensions.signal.impl;
using System;

namespace BravoNor.Application
{
    public class CreateSignalMemorialCommand : TimedCommand
    {
        [Inject] public SignalMemorial Memorial { private get; set; }

        protected override void OnExecute()
        {
            
        }
    }

    public class SignalMemorial
    {
        [Inject] public AssetBundleDownloadCompleteSignal SignalToRemember { private get; set; }

        bool DidHappen = false;

        [PostConstruct]
        public void PostConstruct()
        {
            SignalToRemember.AddOnce(ItHappened);
        }

        /// <summary>
        /// Runs the callback at once if the signal already fired; otherwise registers it for the
        /// next dispatch only.
        /// </summary>
        public void AddOnce(Action callback)
        {
            if (DidHappen)
            {
                callback.Invoke();
            }
            else
            {
                SignalToRemember.AddOnce(callback);
            }
        }

        private void ItHappened()
        {
            DidHappen = true;
        }
    }
}
