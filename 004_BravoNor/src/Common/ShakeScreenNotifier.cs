/*
 * Lets scene objects request a screen shake by dispatching shake settings on the view's own
 * signal, which the paired mediator forwards to the application. Preset shake types map to a fixed
 * duration and magnitude. A rumble uses a caller-given duration with the configurable
 * RumbleMagnitude.
 */
using BravoNor.Application;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.Common
{
    public class ShakeScreenNotifier : View
    {
        /// <summary>
        /// This signal belongs to this instance; listeners outside the view reach it only through
        /// the mediator.
        /// </summary>
        public readonly ShakeScreenSignal ShakeScreenSignal = new ShakeScreenSignal();
        public float RumbleMagnitude = 0.05f;

        //------------------
        public void ShakeScreen( ShakeScreenType type )
        {
            ShakeData shakeData = GetShakeData( type );
            ShakeScreenSignal.Dispatch( shakeData );
        }
        
        //------------------
        public void RumbleScreen( float time )
        {
            ShakeData shakeData = new ShakeData() { Time = time, Magnitude = RumbleMagnitude };
            ShakeScreenSignal.Dispatch( shakeData );
        }

        //------------------
        [HideInInspector]
        private ShakeData GetShakeData( ShakeScreenType type )
        {
            ShakeData shakeData = new ShakeData();
            
            // A type not listed here returns ShakeData exactly as constructed. Presets rise from
            // magnitude 0.05 over 0.2 s for Soft to 0.3 over 0.5 s for Hard.
            switch ( type )
            {
                case ShakeScreenType.Soft:
                    {
                        shakeData.Time = 0.2f;
                        shakeData.Magnitude = 0.05f;
                    }
                    break;
                
                case ShakeScreenType.Medium:
                    {
                        shakeData.Time = 0.3f;
                        shakeData.Magnitude = 0.15f;
                    }
                    break;
                
                case ShakeScreenType.Hard:
                    {
                        shakeData.Time = 0.5f;
                        shakeData.Magnitude = 0.3f;
                    }
                    break;
            }

            return shakeData;
        }
    }
}
