/*
 * A parameterless signal and the command that shows the pack-opening screen from the player's
 * inventory. The command gets the packs to open from UnopenedPacksService and converts them into
 * pack-and-reward entries with PackDataConverter. It wraps them in a PackOpeningScreenConfig shown
 * as an overlay and dispatches the show signal.
 */
using BravoNor.Common;
using BravoNor.Core.Utilities;
using BravoNor.Application;
using BravoNor.UI;
using BravoNor.Purchasing;
using System.Collections.Generic;
using BravoNor.Engine.Data;
using BravoNor.Engine;
using strange.extensions.signal.impl;

namespace BravoNor.PackOpening {
    public class InitializePackOpeningSceneFromPlayerInventorySignal : Signal {}
    public class InitializePackOpeningSceneFromPlayerInventoryCommand : HeroesCommand
    {
        [Inject]
        public UnopenedPacksService UnopenedPacksService { private get; set; }

        [Inject]
        public PackDataConverter PackConverter { private get; set; }

        [Inject]
        public ShowPackOpeningScreenSignal ShowPackOpeningScreenSignal { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        public override void Execute()
        {
            ChannelLogger.LogDebug("MTX", "[InitializePackOpeningSceneFromPlayerInventoryCommand] Execute");
            List<UnopenedBoosterPack> unopenedPacksFromProgressStore = UnopenedPacksService.GetPacksToOpen();
            List<PackOpeningScreenConfig.PackAndRewards> packsAndRewards =  PackConverter.ConvertUnopenedBoosterPacks(unopenedPacksFromProgressStore);

            // OnComplete is not set here, so PackOpeningFinishedCommand takes its default path: it
            // pops the screen and hands off to the game-over coordinator.
            var packOpeningScreenConfig = new PackOpeningScreenConfig { Packs = packsAndRewards, ShowAsOverlay = true};
            ShowPackOpeningScreenSignal.Dispatch(packOpeningScreenConfig);
        }
    }
}
