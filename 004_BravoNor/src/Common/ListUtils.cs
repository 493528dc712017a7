/*
 * Rotates a list in place so the first element equal to the given one moves to the front, while
 * the cyclic order of the rest is kept.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
    public abstract class ListUtils
    {
        public static void CycleElementToFrontOfList<T> (System.Collections.Generic.List<T> list, T firstElement)
        {
            System.Collections.Generic.List<T> ListClone = new System.Collections.Generic.List<T>(list.Count);
            ListClone.AddRange(list);

            // A missing element, like an empty list, leaves the list unchanged.
            int firstElementIndex = list.FindIndex(t => t.Equals(firstElement));
            if (firstElementIndex < 0)
            {
                return;
            }

            for (int i = 0; i < list.Count; i++)
            {
                // Example: in [a,b,c,d], c is found at index 2, so the loop reads clone indexes 2,
                // 3, 0, 1 and gives [c,d,a,b]. The clone is needed because the writes would
                // overwrite slots not yet read.
                int OriginalElementIndex = (firstElementIndex + i) % list.Count;
                list[i] = ListClone[OriginalElementIndex];
            }
        }
    }
}
