/*
 * Wraps the push bridge component behind the NimblePush interface. Start forwards the caller's
 * settings and delegates to the bridge. When sendNotifications is false, it calls the disabled
 * start instead, still passing the same delegates plus the default DisabledReason value.
 */
namespace BravoNor.PushNotifications
{
    public class NimblePushWrapper : NimblePush
    {
        private readonly NimbleBridge_PushTNG NimbleBridgePushTng;

        public NimblePushWrapper ()
        {
            // The component is fetched once, at construction, and reused for every Start call.
            NimbleBridgePushTng = NimbleBridge_PushTNG.GetComponent ();
        }

        public void Start (string userAlias, double dateOfBirth, bool sandbox, bool sendNotifications,
            NimbleBridge_PushTNG.OnRegistrationSuccessDelegate registrationSuccessDelegate,
            NimbleBridge_PushTNG.OnConnectionErrorDelegate connectionErrorDelegate,
            NimbleBridge_PushTNG.OnTrackingSuccessDelegate trackingSuccessDelegate,
            NimbleBridge_PushTNG.OnGetInAppSuccessDelegate getInAppSuccessDelegate)
        {
            if (sendNotifications) {
                NimbleBridgePushTng.Start (userAlias, dateOfBirth, sandbox, registrationSuccessDelegate, connectionErrorDelegate, trackingSuccessDelegate, getInAppSuccessDelegate);
            } else {
                NimbleBridgePushTng.StartDisabled (userAlias, dateOfBirth, default(NimbleBridge_PushTNG.DisabledReason), sandbox, registrationSuccessDelegate, connectionErrorDelegate, trackingSuccessDelegate, getInAppSuccessDelegate);
            }
        }
    }

}
