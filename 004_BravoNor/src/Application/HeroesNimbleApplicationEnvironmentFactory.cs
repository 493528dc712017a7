namespace BravoNor.Application
{
    /// <summary>
    /// Hands out the platform SDK's application environment.
    /// </summary>
    public interface HeroesNimbleApplicationEnvironmentFactory
    {
        HeroesNimbleApplicationEnvironmentWrapper GetInstance();
    }
}
