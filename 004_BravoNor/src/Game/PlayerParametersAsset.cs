using UnityEngine;
using BravoNor.Engine.Utilities;
using BravoNor.Core.Data;
using BravoNor.Utilities;
using BravoNor.Common;

namespace BravoNor.Game
{
    /// <summary>
    /// The scriptable object asset that represents player parameters.
    /// </summary>
    public class PlayerParametersAsset : ScriptableObject
    {
        public PlayerParameters Parameters;

        /// <summary>
        /// Returns a clone so callers can change their copy without altering the shared asset.
        /// </summary>
        public PlayerParameters CreateParameters()
        {
            return (Parameters.Clone());
        }

    }
}
