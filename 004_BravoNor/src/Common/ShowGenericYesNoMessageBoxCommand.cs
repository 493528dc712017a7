/*
 * Shows a yes/no message box as an asynchronous overlay that fades and is named after its
 * parameters. The screen subclass calls Configure with the parameters on each instantiated prefab,
 * so the parameters must be assigned before loading.
 */
using BravoNor.Application;
using BravoNor.UI;
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
    public class GenericYesNoMessageLoadableScreen : PrefabListLoadableScreen
    {
        public GenericYesNoMessageBoxParameters Parameters;

	    protected override void PrefabInstantiated(string prefabPath, UnityEngine.GameObject instantiatedObject)
	    {
			instantiatedObject.GetComponent<GenericYesNoMessageBoxView>().Configure( Parameters );
	    }
	}

    public class ShowGenericYesNoMessageBoxCommand : HeroesCommand
	{
		[Inject]
		public GenericYesNoMessageBoxParameters GenericYesNoMessageBoxParameters { private get; set; }

		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public GenericYesNoMessageLoadableScreen Screen { private get; set; }

        //------------------
        public override void Execute()
		{
			// This command neither retains itself nor adds a visibility listener, so it ends as
			// soon as the load has been requested.
			Screen.PrefabPaths.Add( "Prefabs/UI/GenericYesNoMessageBox" ); 
            Screen.Name = GenericYesNoMessageBoxParameters.MessageBoxName;
			Screen.OnVisibleSignal = new Signal();
            Screen.Parameters = GenericYesNoMessageBoxParameters;
            Screen.ScreenConfig = new ScreenConfig() { UseFade = true };

			ScreenLoader.OverlayScreenAsync( Screen );
        }
	}
}
