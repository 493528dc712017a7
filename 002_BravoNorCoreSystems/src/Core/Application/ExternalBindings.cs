using BravoNor.Core.Utilities;

namespace BravoNor.Core.Application
{
    /// <summary>
    /// What the game's engine takes from the context around it.
    /// </summary>
    public class ExternalBindings
    {
        public CardDataProvider CardDataProvider { get; set; }
    }
}
