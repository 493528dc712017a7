/*
 * Starts push notifications for one user. It takes an alias, a birth date given as a double,
 * sandbox and send flags, and four callbacks: registration, connection error, tracking and in-app
 * results.
 */
namespace BravoNor.PushNotifications
{
    public interface NimblePush
    {
        void Start(string userAlias, double dateOfBirth, bool sandbox, bool sendNotifications, NimbleBridge_PushTNG.OnRegistrationSuccessDelegate registrationSuccessDelegate, NimbleBridge_PushTNG.OnConnectionErrorDelegate connectionErrorDelegate, NimbleBridge_PushTNG.OnTrackingSuccessDelegate trackingSuccessDelegate, NimbleBridge_PushTNG.OnGetInAppSuccessDelegate getInAppSuccessDelegate);
    }
}
