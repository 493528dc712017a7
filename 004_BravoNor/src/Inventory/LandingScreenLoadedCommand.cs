/*
 * When the screen that finished loading is the landing screen, dispatches the signal to turn in
 * pending quests; every other screen request is ignored.
 */
namespace BravoNor.Inventory
{
    using BravoNor.Application;
    using BravoNor.Quests;

    public class LandingScreenLoadedCommand : HeroesCommand
    {
        [Inject]
        public ScreenRequest ScreenRequest { private get; set; }

        [Inject]
        public TurnInPendingQuestsSignal TurnInPendingQuestsSignal { private get; set; }

        public override void Execute()
        {
            // The match is exact and case-sensitive on the request name.
            if(ScreenRequest.Name == "LandingScreen")
            {
                TurnInPendingQuestsSignal.Dispatch();
            }
        }
    }
}
