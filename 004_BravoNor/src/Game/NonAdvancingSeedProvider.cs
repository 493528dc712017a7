using BravoNor.Core.Utilities;

namespace BravoNor.Core.AI
{
    /// <summary>
    /// Gives simulations the seed of the game's generator without drawing from it, so what the
    /// AI tries never changes the numbers the real game draws next.
    /// </summary>
    public class NonAdvancingSeedProvider : AiRngProvider
    {
        [Inject]
        public MtRandom Rng { private get; set; }

        public ulong GetSeed()
        {
            return Rng.GetSeed() + Rng.GetCallCount();
        }
    }
}
