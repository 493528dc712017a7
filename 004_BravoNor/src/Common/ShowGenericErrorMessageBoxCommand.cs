/*
 * Overlays the generic error message box through a blocking load and passes the injected
 * parameters to the screen. The command stays retained until the screen becomes visible.
 */
using BravoNor.Application;
using BravoNor.UI;
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
    public class ShowGenericErrorMessageBoxCommand : HeroesCommand
	{
        [Inject]
		public GenericErrorMessageBoxParameters     GenericErrorMessageBoxParameters    { private get; set; }
        
        [Inject]
		public ScreenLoader                         ScreenLoader                        { private get; set; }

        [Inject]
        public GenericErrorMessageBoxScreen         Screen     { private get; set; }

        //------------------
        public override void Execute()
		{
            Retain();
			Screen.PrefabPaths.Add( "Prefabs/UI/GenericErrorMessageBox" );
			// The listener is attached before OverlayScreenBlocking runs, so a visibility
			// notification raised during that call is still caught and the command is released.
			Screen.OnVisibleSignal = new Signal();
            Screen.OnVisibleSignal.AddListener( HandleMessageBoxShown );
            Screen.Name = "GenericErrorMsgBox";
            Screen.Parameters = GenericErrorMessageBoxParameters;

			ScreenLoader.OverlayScreenBlocking( Screen );
		}

        //------------------
        private void HandleMessageBoxShown()
        {
            Release();
        }
	}
}
