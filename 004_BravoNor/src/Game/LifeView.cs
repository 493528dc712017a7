/*
 * A view object with an intro step and a call that turns its shield off.
 */
using UnityEngine;

namespace BravoNor.Game
{
    using Inventory;

    public interface LifeView : IntroAble, ViewObject
    {
        void DisableShield();
    }
}
