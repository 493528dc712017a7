/*
 * Declares a signal with no payload and a command that, when run, asks UnopenedPacksService to
 * mark all packs as opened.
 */
using strange.extensions.signal.impl;
using BravoNor.Application;
using BravoNor.Purchasing;

namespace BravoNor.Inventory
{
    public class MarkAllUnopenedPacksAsOpenedSignal : Signal { }

    public class MarkAllUnopenedPacksAsOpenedCommand : HeroesCommand
    {
        [Inject] public UnopenedPacksService UnopenedPacksService { private get; set; }

        public override void Execute()
        {
            UnopenedPacksService.MarkAllPacksAsOpened();
        }
    }
}
