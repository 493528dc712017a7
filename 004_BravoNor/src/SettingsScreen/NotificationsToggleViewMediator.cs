/*
 * Binds the notifications toggle to the stored SendNotifications flag. The toggle starts from the
 * stored value, and each change is written back and persisted at once. Unlike the volume
 * mediators, nothing else is told about the change here.
 */
using BravoNor.LocalDataStore;
using BravoNor.Common;
using strange.extensions.mediation.impl;

namespace BravoNor.SettingsScreen
{
    public class NotificationsToggleViewMediator : Mediator
    {
        [Inject]
        public NotificationsToggleView View { private get; set; }

        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        public override void OnRegister()
        {
            View.ToggleChangedSignal.AddListener(ChangeNotifcationsSetting);
            View.SetToggleValue(LocalDataProvider.GetLocalData().SendNotifications);
        }

        public override void OnRemove()
        {
            View.ToggleChangedSignal.RemoveListener(ChangeNotifcationsSetting);
        }

        /// <summary>
        /// Every change is persisted straight away, so flipping the toggle several times writes
        /// local data each time.
        /// </summary>
        private void ChangeNotifcationsSetting(bool value)
        {
            var localData = LocalDataProvider.GetLocalData();
            localData.SendNotifications = value;
            LocalDataProvider.PersistLocalData();
        }
    }
}
