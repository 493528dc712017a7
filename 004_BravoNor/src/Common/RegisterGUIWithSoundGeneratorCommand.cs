using BravoNor.Application;

namespace BravoNor.Common
{
    public class RegisterGUIWithSoundGeneratorCommand : HeroesCommand
    {
        [Inject] public AutoGUISoundEventGenerator AutoGUISoundEventGenerator { private get; set; }
        [Inject] public ScreenRequest ScreenRequest { private get; set; }

	    /// <summary>
	    /// Attaches sound handlers to the buttons and scrollers of the injected screen.
	    /// </summary>
	    public override void Execute()
	    {
		    AutoGUISoundEventGenerator.AddHandlersForScreen(ScreenRequest);
	    }
    }
}
