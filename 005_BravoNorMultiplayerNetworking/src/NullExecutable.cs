/*
 * An IExecutable whose Execute returns at once and does nothing.
 */
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class NullExecutable : IExecutable
    {
        public void Execute()
        {
        }
    }
}
