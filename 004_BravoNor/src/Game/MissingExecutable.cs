/*
 * Fallback executable that runs nothing and logs a GAME-channel warning naming the record through
 * its string form.
 */
namespace BravoNor.Game
{
    using Engine;
    
    public class MissingExecutable : Executable
    {
        private readonly ChannelLogger Logger;
        
        public MissingExecutable(ChannelLogger logger)
        {
            Logger = logger;
        }
        
        public void Execute(Record record)
        {
            Logger.LogWarning("GAME", record + " is missing an executable");
        }
    }
}
