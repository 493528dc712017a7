/*
 * One step of an OnOffEventsComponent series: OnOffId selects which effect visual factories it
 * switches, and the inspector-hidden HasFired marks the step as used until ResetState.
 */
using System;
using UnityEngine;

namespace BravoNor.Game
{
    [Serializable]
    public class ToggleableEventListener
    {
        public int OnOffId;
        [HideInInspector]
        public bool HasFired;
    }
}
