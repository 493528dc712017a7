/*
 * Plant headquarters narrative screen; all its behavior is inherited from NarrativeScreenView.
 */
using BravoNor.Common;

namespace BravoNor.HeadQuarters
{
    public class PlantHeadquartersNarrativeScreenView : NarrativeScreenView
    {
    }
}
