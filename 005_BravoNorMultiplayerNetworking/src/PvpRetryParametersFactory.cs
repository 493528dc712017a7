namespace BravoNor.Multiplayer.Networking
{
    public interface PvpRetryParametersFactory
    {
        RetryParameters GetPlayPollingRetryParameters();

        RetryParameters GetPlaySendingRetryParameters();
    }
}
