/*
 * Integer debug value; the amount overloads change Data in one assignment, so Increment(5) sends
 * one change notification instead of five.
 */
using UnityEngine;

namespace BravoNor.Utilities
{
    public class IntDataDebugEntryNode : DataDebugEntryNode<int>
    {
        public override void Increment()
        {
            Data++;
        }

        public override void Increment(int amount)
        {
            Data += amount;
        }

        public override void Decrement()
        {
            Data--;
        }

        public override void Decrement(int amount)
        {
            Data -= amount;
        }
    }
}
