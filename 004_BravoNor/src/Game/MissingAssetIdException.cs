using System;

namespace BravoNor.Game
{
    /// <summary>
    /// Thrown when an asset that a config is built from is not assigned. The message names it.
    /// </summary>
    public class MissingAssetIdException : Exception
    {
        public MissingAssetIdException(string assetId) : base("Missing asset: " + assetId)
        {
        }
    }
}
