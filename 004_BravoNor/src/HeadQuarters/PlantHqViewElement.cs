/*
 * Holds an inspector flag telling its mediator which zombie headquarters unlock state shows this
 * object.
 */
using BravoNor.Quests;
using UnityEngine;

namespace BravoNor.HeadQuarters
{
    public class PlantHqViewElement : strange.extensions.mediation.impl.View
    {
        public bool IsVisibleWhenZombieHqAvailable;

    }
}
