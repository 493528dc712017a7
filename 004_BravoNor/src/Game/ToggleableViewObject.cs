/*
 * A GameObject plus the state it takes when its group fires: active if OnOffToggle is true,
 * inactive if false, and reversed on reset.
 */
using System;
using UnityEngine;

namespace BravoNor.Game
{
    [Serializable]
    public class ToggleableViewObject
    {
        public GameObject GameObject;
        public bool OnOffToggle;
    }
}
