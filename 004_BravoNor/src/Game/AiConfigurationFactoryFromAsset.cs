/*
 * Returns one shared asset-backed AI configuration instance, whatever faction is asked for.
 */
using BravoNor.Core.AI;
using BravoNor.Engine;

namespace BravoNor.Game
{
    public class AiConfigurationFactoryFromAsset : AiConfigurationFactory
    {
        private readonly AiConfiguration AiConfiguration = new AiConfigurationFromAsset();

        public AiConfiguration GetAiConfigurationForFaction(FactionType faction)
        {
            return AiConfiguration;
        }
    }
}
