/*
 * Lists six coordinator events, with implicit values 0 to 5.
 */
namespace BravoNor.Draper
{
    public enum InterstitialCoordinatorEvent
    {
        LoadRequested,
        LoadSucceeded,
        LoadFailed,
        ShowRequested,
        ShowIfReadyRequested,
        DisableRequested,
    }
}
