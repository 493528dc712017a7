using BravoNor.Engine.Components;

namespace BravoNor.Core.Data
{
    public class LaneEntry
    {
        /// <summary>
        /// A new entry holds the LaneType member whose value is zero.
        /// </summary>
        public LaneType LaneType;
    }
}
