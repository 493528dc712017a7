using BravoNor.Engine;

namespace BravoNor.Core.AI
{
    public interface AiConfigurationFactory
    {
        /// <summary>
        /// The result is chosen by faction alone; nothing else about the player is passed.
        /// </summary>
        AiConfiguration GetAiConfigurationForFaction(FactionType faction);
    }
}
