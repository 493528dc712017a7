namespace BravoNor.Application
{
    /// <summary>
    /// The platform SDK's application environment: the age the player must have reached.
    /// </summary>
    public interface HeroesNimbleApplicationEnvironmentWrapper
    {
        void RefreshAgeCompliance();

        int GetAgeCompliance();
    }
}
