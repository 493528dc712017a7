using UnityEngine;

namespace BravoNor.Game
{
    /// <summary>
    /// A SoundDatabag tells the system to play an aesthetic sound effect for a sound associated with a certain gameObject.
    /// </summary>
    public interface SoundDatabagInterface
    {
        /// <summary>
        /// Gets the id to show where this sound originated from.
        /// </summary>
        int GetPlayerId();

        /// <summary>
        /// Gets the id of the sound to play.
        /// </summary>
        string GetAssetId();

        /// <summary>
        /// The GameObject the sound is associated with.
        /// </summary>
        GameObject GetGameObject();
    }
}
