/*
 * Data-free marker carrying the Trigger tag; presence alone matters.
 */
using BravoNor.Engine.Utilities;

namespace BravoNor.Engine.Components
{
    public class DiscardFromPlayTrigger : MarkerComponent, Trigger
    {
    }
}
