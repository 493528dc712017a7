/*
 * Wraps the Nimble application environment bridge behind the Heroes interfaces. The factory builds
 * a new wrapper around the bridge component on each GetInstance call, and the wrapper forwards the
 * age compliance refresh and lookup unchanged.
 */
namespace BravoNor.Application
{
    public class HeroesNimbleApplicationEnvironmentFactoryImpl : HeroesNimbleApplicationEnvironmentFactory
    {
        public HeroesNimbleApplicationEnvironmentWrapper GetInstance()
        {
            return new HeroesNimbleApplicationEnvironment(NimbleBridge_ApplicationEnvironment.GetComponent());
        }
    }

    public class HeroesNimbleApplicationEnvironment : HeroesNimbleApplicationEnvironmentWrapper
    {
        private readonly NimbleBridge_ApplicationEnvironment ApplicationEnvironment;

        public HeroesNimbleApplicationEnvironment(NimbleBridge_ApplicationEnvironment wrappedApplicationEnvironment)
        {
            ApplicationEnvironment = wrappedApplicationEnvironment;
        }

        public void RefreshAgeCompliance()
        {
            ApplicationEnvironment.RefreshAgeCompliance();
        }

        public int GetAgeCompliance()
        {
            // The compliance value is returned as the bridge's raw int, with no mapping.
            return ApplicationEnvironment.GetAgeCompliance();
        }
    }
}
