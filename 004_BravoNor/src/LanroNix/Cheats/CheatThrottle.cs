/*
 * Throttle that always reports itself initialized and returns a sampling value of 1.0 for every
 * key.
 */
namespace LanroNix.Cheats
{
    public class CheatThrottle : Utilities.IThrottle
    {
        public CheatThrottle()
        {
        }

        public bool IsInitialized()
        {
            return true;
        }

        public double GetSamplingValueFor(string key)
        {
            return 1.0;
        }
    }
}
