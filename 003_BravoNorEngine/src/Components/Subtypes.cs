/*
 * Holds subtype values as a list of ints; reset empties the list and deep copy appends the
 * source's values into this component's own list.
 */
using System.Collections.Generic;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class Subtypes : Component
    {
        public readonly List<int> SubtypeList = new List<int>();

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            SubtypeList.Clear();
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            List<int> subtypes = ((Subtypes) source).SubtypeList;
            SubtypeList.AddRange( subtypes );
        }
    }
}
