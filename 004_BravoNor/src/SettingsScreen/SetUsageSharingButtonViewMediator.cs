/*
 * Applies the usage-sharing choice carried by its button. On press it pops the top screen and
 * stores the choice in local data, then persists it. It then dispatches InitializeCopernicusSignal
 * and finally turns NimbleTelemetry on or off to match the same value.
 */
using BravoNor.CopernicusEvents;
using strange.extensions.mediation.impl;
using BravoNor.Common;
using BravoNor.LocalDataStore;
using BravoNor.Application;

namespace BravoNor.SettingsScreen
{
    public class SetUsageSharingButtonViewMediator : Mediator
    {
        [Inject]
        public SetUsageSharingButtonView View { private get; set; }

        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        [Inject]
        public InitializeCopernicusSignal InitializeCopernicusSignal { private get; set; }

        [Inject]
        public NimbleTelemetry NimbleTelemetry { private get; set; }

        public override void OnRegister()
        {
            View.ButtonClickedSignal.AddListener(HandleButtonClick);
        }

        public override void OnRemove()
        {
            View.ButtonClickedSignal.RemoveListener(HandleButtonClick);
        }

        private void HandleButtonClick()
        {
            ScreenLoader.PopScreen();

            var localData = LocalDataProvider.GetLocalData();
            localData.EnableUsageSharing = View.EnableSharing;
            LocalDataProvider.PersistLocalData();

            // Persisting first means that whatever handles this signal can already read the new
            // EnableUsageSharing value from local data.
            InitializeCopernicusSignal.Dispatch();

            NimbleTelemetry.SetEnabled(View.EnableSharing);
        }
    }
}
