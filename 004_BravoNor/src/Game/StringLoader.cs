/*
 * Loads strings by id, or asynchronously with a callback that gets a flag and the string.
 */
using System;

namespace BravoNor.Game
{
    public interface StringLoader : IDataResourcerLoader<string>
    {
        void LoadAsync(string packDataPath, Action<bool, string> handleFileLoaded);
    }
}
