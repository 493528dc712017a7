/*
 * Lists quest event kinds; Invalid is 0 and so is the default value.
 */
namespace BravoNor.CopernicusEvents
{
    public enum CopernicusQuestEventType
    {
        Invalid = 0,
        Issued = 1,
        Completed = 2,
        Refreshed = 3
    }
}
