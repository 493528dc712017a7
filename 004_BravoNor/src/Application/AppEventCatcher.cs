/*
 * Turns Unity application lifecycle callbacks for focus, pause and quit into injected signals, and
 * skips each dispatch when its signal was not injected. On losing focus it records the real time
 * since startup. On regaining focus it dispatches the time spent in the background.
 */
using BravoNor.Common;
using strange.extensions.mediation.impl;

namespace BravoNor.Application
{
    public class AppEventCatcher : View
    {
        [Inject]
        public AppPauseStatusChangedSignal AppPauseStatusChangedSignal { private get; set; }

        [Inject]
        public AppLostFocusSignal AppLostFocusSignal { private get; set; }
        
        [Inject]
        public AppGainedFocusSignal AppGainedFocusSignal { private get; set; }

        [Inject]
        public AppQuitSignal AppQuitSignal { private get; set; }

        [Inject]
        public TimeProvider TimeProvider { private get; set; }

        /// <summary>
        /// Written only when focus is lost and left at 0 until then, so a first focus gain reports
        /// the whole time since startup.
        /// </summary>
        private float AppLostFocusTime;
        
        public void OnApplicationFocus(bool hasFocus)
        {
            if (hasFocus == false)
            {
                AppLostFocusTime = TimeProvider.GetRealTimeSinceStartup();
                if (AppLostFocusSignal != null)
                {
                    AppLostFocusSignal.Dispatch();
                }
            }
            else
            {
                float currentTime = TimeProvider.GetRealTimeSinceStartup();
                // For example, focus lost at 120.5 s and regained at 130.0 s gives 9.5 s.
                float appInBackGroundTime = currentTime - AppLostFocusTime; 

                if (AppGainedFocusSignal != null)
                {
                    AppGainedFocusSignal.Dispatch(appInBackGroundTime);
                }
            }
        }

        public void OnApplicationPause(bool isPaused)
        {
            if (AppPauseStatusChangedSignal != null)
            {
                AppPauseStatusChangedSignal.Dispatch(isPaused);
            }
        }

        public void OnApplicationQuit()
        {
            if (AppQuitSignal != null)
            {
                AppQuitSignal.Dispatch();
            }
        }
    }
}
