/*
 * Shows the generic message box as an asynchronous overlay. The screen subclass hands the
 * parameters to the GenericMessageBoxView on each prefab it instantiates. Once the screen is
 * visible, the command also dispatches ConfigureGenericMessageBoxSignal with the same parameters
 * and then releases itself.
 */
using BravoNor.Application;
using BravoNor.UI;
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
    public class GenericMessageBoxScreen : PrefabListLoadableScreen
    {
        public GenericMessageBoxParameters GenericMessageBoxParameters { private get; set; }

        protected override void PrefabInstantiated(string prefabPath, UnityEngine.GameObject instantiatedObject)
        {
            base.PrefabInstantiated( prefabPath, instantiatedObject );
            // Every prefab this screen instantiates must carry a GenericMessageBoxView; otherwise
            // GetComponent returns null and the assignment throws.
            instantiatedObject.GetComponent<GenericMessageBoxView>().GenericMessageBoxParameters = GenericMessageBoxParameters;
        }
    }

    public class ShowGenericMessageBoxCommand : HeroesCommand
	{
        [Inject]
		public GenericMessageBoxParameters     GenericMessageBoxParameters    { private get; set; }
        
        [Inject]
		public ConfigureGenericMessageBoxSignal ConfigureGenericMessageBoxSignal    { private get; set; }
        
        [Inject]
		public ScreenLoader                    ScreenLoader                   { private get; set; }

        [Inject]
        public GenericMessageBoxScreen Screen { private get; set; }

        //------------------
        public override void Execute()
		{
            Retain();
			Screen.PrefabPaths.Add( "Bootstrap/GenericMessageBox" ); 
            Screen.Name = "GenericMessageBox"; 
            Screen.OnVisibleSignal = new Signal();
            Screen.OnVisibleSignal.AddListener( HandleMessageBoxShown );
            // This must be set before loading starts, because PrefabInstantiated reads it as each
            // prefab is created.
            Screen.GenericMessageBoxParameters = GenericMessageBoxParameters;
			ScreenLoader.OverlayScreenAsync( Screen );
        }

        //------------------
        private void HandleMessageBoxShown()
        {
            ConfigureGenericMessageBoxSignal.Dispatch( GenericMessageBoxParameters );
            Release();
        }
	}
}
