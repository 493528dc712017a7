using System.Collections.Generic;

namespace BravoNor.Core.Data
{
    /// <summary>
    /// Shows screen scrims over the board.
    /// </summary>
    public class ScrimConfig : GameEventConfig
    {
        public List<string> ScrimAssets = new List<string>();
    }
}
