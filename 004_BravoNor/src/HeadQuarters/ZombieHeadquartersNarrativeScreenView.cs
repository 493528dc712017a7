/*
 * Narrative screen view subtype that adds no members of its own.
 */
using UnityEngine.UI;
using BravoNor.Common;

using TMPro;


using BravoNor.Engine;



namespace BravoNor.HeadQuarters
{
    public class ZombieHeadquartersNarrativeScreenView : NarrativeScreenView
    {


    }
}
