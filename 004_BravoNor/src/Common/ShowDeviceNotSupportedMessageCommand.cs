/*
 * Overlays the device-not-supported message screen asynchronously. The command stays alive until
 * that screen reports that it is visible.
 */
using BravoNor.Application;
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
    public class ShowDeviceNotSupportedMessageCommand : HeroesCommand
    {
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }
        
        [Inject]
	    public PrefabListLoadableScreen Screen { private get; set; }

        //------------------
        public override void Execute()
        {
            // Retain holds the command open until HandleMessageBoxShown calls Release.
            Retain();
            Screen.PrefabPaths.Add( "Bootstrap/DeviceNotSupportedMessage" ); 
            Screen.Name = "DeviceNotSupportedMessage";
            // A fresh signal replaces any listener left from an earlier use of the injected
            // screen.
            Screen.OnVisibleSignal = new Signal();
            Screen.OnVisibleSignal.AddListener( HandleMessageBoxShown );
            ScreenLoader.OverlayScreenAsync( Screen );
        }

        //------------------
        private void HandleMessageBoxShown()
        {
            Release();
        }
    }
}
