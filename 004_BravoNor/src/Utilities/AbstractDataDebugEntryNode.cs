/*
 * Base for debug entries holding a value that steps up or down; the amount overloads repeat the
 * single step, so a zero or negative amount changes nothing.
 */
using UnityEngine;

namespace BravoNor.Utilities
{
    public abstract class AbstractDataDebugEntryNode : DebugEntryNode
    {
        public abstract void Increment();
        public abstract void Decrement();

        protected AbstractDataDebugEntryNode() {}

        public virtual void Decrement(int amount)
        {
            for(int i = 0; i < amount; ++i)
            {
                Decrement();
            }
        }

        public virtual void Increment(int amount)
        {
            for(int i = 0; i < amount; ++i)
            {
                Increment();
            }
        }
    }
}
