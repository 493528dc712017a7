/*
 * Plant FTUE stages, numbered in the listed order and ending at Done.
 */
namespace BravoNor.Progression
{
    public enum PlantFtueProgress
    {
        InNode,
        InDeckbuilderTutorial1,
        InDeckbuilderTutorial2,
        InDeckbuilderTutorial3,
        Done,
    }
}
