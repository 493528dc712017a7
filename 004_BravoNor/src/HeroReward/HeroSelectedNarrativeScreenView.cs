/*
 * Hero-selected narrative screen view that adds nothing to NarrativeScreenView.
 */
using BravoNor.Common;
using BravoNor.UI;
using UnityEngine;
using BravoNor.Utilities;

namespace BravoNor.HeroReward
{
    public class HeroSelectedNarrativeScreenView : NarrativeScreenView
    {
    }
}
