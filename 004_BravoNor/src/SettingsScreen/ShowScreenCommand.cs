/*
 * Overlays a screen built from the given prefab path with a fade, and names it after the last
 * segment of the path. Once that screen reports visible, the command dispatches
 * ScreenIsVisibleSignal.
 */
using BravoNor.Application;
using BravoNor.Common;
using strange.extensions.signal.impl;

namespace BravoNor.SettingsScreen
{
    public class ShowScreenCommand : HeroesCommand
    {
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public string PrefabLocation { private get; set; }

        [Inject]
        public ScreenIsVisibleSignal ScreenIsVisibleSignal { private get; set; }

        [Inject]
        public PrefabListLoadableScreen Screen { private get; set; }

        public override void Execute()
        {
            Screen.PrefabPaths.Add(PrefabLocation);
            // The name is the text after the last slash, so "Menus/Credits" gives "Credits". With
            // no slash, LastIndexOf returns -1, the start index becomes 0 and the whole path is
            // used.
            Screen.Name = PrefabLocation.Substring( PrefabLocation.LastIndexOf("/", System.StringComparison.Ordinal) + 1 );

            // A new signal for each execution ties this visibility callback to this screen alone.
            Screen.OnVisibleSignal = new Signal();
            Screen.OnVisibleSignal.AddListener(HandleOnVisible);

            Screen.ScreenConfig = new ScreenConfig()
            {
                UseFade = true,
            };

            ScreenLoader.OverlayScreenAsync( Screen );
        }

        private void HandleOnVisible()
        {
            ScreenIsVisibleSignal.Dispatch();
        }

    }
}
