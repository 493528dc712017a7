/*
 * Another IExecutable whose Execute has an empty body, doing nothing.
 */
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class NullPvpEnvelopExecutable : IExecutable
    {
        public void Execute()
        {
        }
    }
}
