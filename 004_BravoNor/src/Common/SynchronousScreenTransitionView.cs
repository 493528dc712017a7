/*
 * A screen transition with no animation. PlayIntro and PlayOutro dispatch their completion signals
 * within the call itself, so listeners have to be added through the getters before playing. It
 * also reports that unused resources should not be unloaded.
 */
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Common
{
    public class SynchronousScreenTransitionView : ScreenTransitionView
    {
        private readonly Signal IntroCompleteSignal = new Signal();
        private readonly Signal OutroCompleteSignal = new Signal();

        public Signal GetIntroCompleteSignal()
        {
            return IntroCompleteSignal;
        }

        public Signal GetOutroCompleteSignal()
        {
            return OutroCompleteSignal;
        }

        public void PlayIntro()
        {
            IntroCompleteSignal.Dispatch();
        }

        public void PlayOutro()
        {
            OutroCompleteSignal.Dispatch();
        }

        public bool ShouldUnloadUnusedResources()
        {
            return false;
        }
    }
}
