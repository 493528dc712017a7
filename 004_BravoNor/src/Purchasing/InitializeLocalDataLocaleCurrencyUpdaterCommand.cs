/*
 * Command that initializes the local-currency updater, which then keeps listening for
 * catalog-refresh notifications.
 */
using BravoNor.Application;

namespace BravoNor.Purchasing
{
    public class InitializeLocalDataLocaleCurrencyUpdaterCommand : TimedCommand
    {
        [Inject]
        public LocalDataLocalCurrencyUpdater LocalDataLocalCurrencyUpdater { private get; set; }

        protected override void OnExecute()
        {
            LocalDataLocalCurrencyUpdater.Initialize();
        }
    }
}
