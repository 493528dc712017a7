using UnityEngine;

namespace BravoNor.Game
{
    /// <summary>
    /// A floating text on screen: its object, and whether a screen point falls on it.
    /// </summary>
    public interface FloatingTextView
    {
        GameObject GetGameObject();

        bool Overlaps(Vector2 point);
    }
}
