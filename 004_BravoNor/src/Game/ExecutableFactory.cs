/*
 * Declares creating an Executable for a Record, plus Main and Delay factory keys.
 */
using BravoNor.Engine;

namespace BravoNor.Game
{
    public interface ExecutableFactory
    {
        Executable CreateExecutable(Record record);
    }

    public enum ExecutableFactoryKeys
    {
        Main,
        Delay
    }
}
