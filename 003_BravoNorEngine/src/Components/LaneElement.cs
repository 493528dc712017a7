/*
 * Lists the lane ids an entity is in; IsInAnyLocation answers whether any given id is among them.
 */
using System.Collections.Generic;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class LaneElement : Component
    {
        public readonly List<int> LaneIds = new List<int>();

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            LaneIds.Clear();
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            LaneIds.Clear();

            LaneIds.AddRange( ( (LaneElement) source ).LaneIds );
        }

        /// <summary>
        /// True on the first id of locationIds found in LaneIds; empty locationIds gives false.
        /// Example: LaneIds [2,5], locationIds [1,5] returns true at i = 1.
        /// </summary>
        public bool IsInAnyLocation(List<int> locationIds)
        {
            for ( int i = 0; i < locationIds.Count; i++ )
            {
                if (LaneIds.Contains(locationIds[i]))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
