/*
 * Registers the player with NimblePush. StartService gathers the identity, the birth date as epoch
 * seconds, a sandbox flag and whether notifications may be sent. It logs the two flags, then calls
 * Start, passing the same no-op method for all four callbacks.
 */
using BravoNor.AgeGate;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using BravoNor.Identity;
using BravoNor.LocalDataStore;

namespace BravoNor.PushNotifications
{
    public class PushNotificationService
    {
        [Inject]
        public NimblePush NimblePush { private get; set; }

        [Inject]
        public IdentityProvider IdentityProvider { private get; set; }
        
        [Inject]
        public AgeValidationService AgeValidationService { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        public virtual void StartService()
        {
            string playerGuid = IdentityProvider.GetIdentity();
            System.DateTime? birthDate = AgeValidationService.GetBirthDate();
            // A missing birth date is sent as 0.
            double birthday = birthDate != null ? ((System.DateTime) birthDate).ToEpochTimeSeconds() : 0;
            bool useSandbox = ShouldUseSandbox();
            bool sendNotifications = ShouldSendNotifications();
            ChannelLogger.LogVerbose("NOTES", $"Registering for push notifications - sendNotifications: {sendNotifications}, useSandbox: {useSandbox}");
            NimblePush.Start(playerGuid, birthday, useSandbox, sendNotifications, NoOpDelegate, NoOpDelegate, NoOpDelegate, NoOpDelegate);
        }

        private bool ShouldSendNotifications()
        {
            // The user's opt-in alone is not enough, because the stored data must also be marked
            // age compliant.
            return LocalDataProvider.GetLocalData().SendNotifications && LocalDataProvider.GetLocalData().IsAgeCompliant;
        }

        private bool ShouldUseSandbox()
        {
            // This always returns false, so registration never asks for the sandbox.
            return false;
        }

        /// <summary>
        /// Its signature matches the callbacks Start expects. Every result passed to it is ignored.
        /// </summary>
        private void NoOpDelegate(int notUsedInt, string notUsedString) { }
    }
}
