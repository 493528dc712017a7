namespace BravoNor.Multiplayer.Networking
{
    public interface HttpFactory
    {
        IHttp Create();

        IHttp CreateWithoutUsingUnity();

        IHttp CreateUsingOnlyUnity();
    }
}
