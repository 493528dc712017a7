/*
 * Declares executing against an engine Record.
 */
using BravoNor.Engine;

namespace BravoNor.Game
{
    public interface Executable
    {
        void Execute(Record record);
    }
}
