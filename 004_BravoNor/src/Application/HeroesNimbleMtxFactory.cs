namespace BravoNor.Application
{
    /// <summary>
    /// Hands out the platform SDK's billing service.
    /// </summary>
    public interface HeroesNimbleMtxFactory
    {
        HeroesNimbleMtxWrapper GetInstance();
    }
}
