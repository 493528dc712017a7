/*
 * Declares building a record processor from a GameEventConfig, with PreAnimation and PostAnimation
 * keys.
 */
using BravoNor.Core.Data;

namespace BravoNor.Game
{
    public interface GameEventRecordProcessorFactory
    {
        DataBagRecordProcessor CreateProcessor(GameEventConfig config);
    }

    public enum GameEventRecordProcessorKeys
    {
        PreAnimation,
        PostAnimation
    }
}
