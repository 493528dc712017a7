namespace BravoNor.Core.AI
{
    /// <summary>
    /// The seed of the random numbers a simulated game of the AI draws.
    /// </summary>
    public interface AiRngProvider
    {
        ulong GetSeed();
    }
}
