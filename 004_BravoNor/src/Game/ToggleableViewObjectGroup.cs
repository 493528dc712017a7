/*
 * One step of an OnOffStateComponent series: its objects switch together, and the inspector-hidden
 * HasFired marks the step as used until reset.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Game
{
    [System.Serializable]
    public class ToggleableViewObjectGroup
    {
        public List<ToggleableViewObject> ObjectSeries;
        [HideInInspector]
        public bool HasFired;
    }
}
