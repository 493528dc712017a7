using UnityEngine;

namespace BravoNor.Game
{
    /// <summary>
    /// I am the base class for all objects in the scene that the controller cares about
    /// primarily this allows the controller to know how to check if the cursor's position is hovering over the object.
    /// </summary>
    public interface ViewObject
    {
        GameObject GetGameObject();
        /// <summary>
        /// Tests whether a screen point falls on this object, for hover and drag hit tests.
        /// </summary>
        bool Overlaps(Vector2 point);
    }

}
