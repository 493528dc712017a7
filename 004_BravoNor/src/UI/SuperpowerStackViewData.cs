/*
 * Serializable view data for a superpower stack: a list of card ids, a list of sprites, and a
 * faction.
 */
using BravoNor.Engine;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.UI
{
    [Serializable]
    public struct SuperpowerStackViewData
    {
        public List<int> CardIds;
        public List<Sprite> Sprites;
        public FactionType Faction;
    }       
}
