/*
 * Float debug value that steps by a fixed interval, 1 by default; Increment(3) with step 0.5 adds
 * 1.5 through three separate change notifications.
 */
using UnityEngine;

namespace BravoNor.Utilities
{
    public class FloatDataDebugEntryNode : DataDebugEntryNode<float>
    {
        private readonly float StepInterval;

        public FloatDataDebugEntryNode(float stepInterval = 1.0f)
        {
            StepInterval = stepInterval;
        }

        public override void Increment()
        {
            Data += StepInterval;
        }

        public override void Decrement()
        {
            Data -= StepInterval;
        }
    }
}
