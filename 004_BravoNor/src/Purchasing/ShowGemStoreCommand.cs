/*
 * ShowGemStoreSignal carries the SKU the player tried to buy and an action. Its command copies
 * both onto the out-of-currency screen, names the screen, adds the store prefab and overlays it
 * asynchronously.
 */
using System;
using ValidationAndParsing;
using BravoNor.Application;
using BravoNor.Common;
using strange.extensions.signal.impl;

namespace BravoNor.Purchasing
{
    public class ShowGemStoreSignal : Signal<Sku, Action>{};

    public class ShowGemStoreCommand : HeroesCommand
    {
        /// <summary>
        /// Neither of these constants is read by this command.
        /// </summary>
        public const string GATS_OFFER_COUNT_PROPERTY = "OocOfferCount";
        public const int GATS_OFFER_COUNT_DEFAULT = 2;

        [Inject]
        public Sku AttemptedSku { private get; set; }

        [Inject]
        public Action ActionFromSignal { private get; set; }

        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public OutOfCurrencyStoreLoadableScreen Screen { private get; set; }

        public override void Execute()
        {
            // Copied before loading starts, because the screen hands these values to the view when
            // the prefab is instantiated.
            Screen.AttemptedSku = AttemptedSku;
            Screen.ActionFromSignal = ActionFromSignal;
            Screen.PrefabPaths.Add("Prefabs/UI/Store/OutOfCurrencyStore");
            Screen.Name = "OutOfCurrencyStore";
            ScreenLoader.OverlayScreenAsync(Screen);
        }

    }
}
