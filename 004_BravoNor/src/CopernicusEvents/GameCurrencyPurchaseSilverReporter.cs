/*
 * Reports spending silver on a purchase as a game currency metric event. It reads the local
 * player's available silver at the moment of the call. For that reading to be the balance after
 * the purchase, the method must run after the inventory reflects the spend. The event it
 * dispatches carries the purchase source, the silver type, the SKU name as subtype and the spent
 * amount as a negative number.
 */
using System;
using BravoNor.Inventory;

namespace BravoNor.CopernicusEvents
{

    public class GameCurrencyPurchaseSilverReporter : IGameCurrencyPurchaseSilverReporter
    {
        private readonly SendCopernicusGameCurrencyEventSignal SendCopernicusGameCurrencyEventSignal;
        private readonly PlayerInventoryHolder PlayerInventoryHolder;
        
        public GameCurrencyPurchaseSilverReporter(
            SendCopernicusGameCurrencyEventSignal gameCurrencyEventSignal,
            PlayerInventoryHolder playerInventoryHolder)
        {
            SendCopernicusGameCurrencyEventSignal = gameCurrencyEventSignal;
            PlayerInventoryHolder = playerInventoryHolder;
        }

        public void ReportSilverPurchase(string skuName, int silverAmountSpent) {
            int silverBalanceAfterPurchase = PlayerInventoryHolder.GetLocalPlayerInventory().GetAvailableSilver();
            // Amount is negated; for example, spending 50 silver is sent as -50.
            var copernicusGameCurrencyEvent = new CopernicusGameCurrencyEvent {
                Source = CopernicusGameCurrencySource.Purchase,
                Type = CopernicusGameCurrencyType.Silver,
                SubType = skuName,
                Amount = -silverAmountSpent,
                CurrentBalanceAfterEvent = silverBalanceAfterPurchase
            };
            SendCopernicusGameCurrencyEventSignal.Dispatch(copernicusGameCurrencyEvent);
        }
    }
}
