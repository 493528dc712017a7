/*
 * MonoBehaviour comparer base for friend records; its default Compare returns 1 for every pair.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IxlaRia {
    public abstract class SortComparerBase : MonoBehaviour, IComparer<FriendRecord>
    {
        public virtual int Compare(FriendRecord a, FriendRecord b)
        {
            return 1;
        }
    }
}
