namespace BravoNor.Common
{
    public interface FacebookInfoProvider
    {
        bool IsFacebookConnected();

        string GetFacebookId();
    }
}
