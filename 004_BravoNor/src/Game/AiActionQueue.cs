using System.Collections.Generic;

namespace BravoNor.Core.AI.AiActions
{
    /// <summary>
    /// The AI's pending actions, first in first out.
    /// </summary>
    public class AiActionQueue
    {
        private readonly Queue<AiActionDescriptor> Actions = new Queue<AiActionDescriptor>();

        /// <summary>
        /// Null actions are accepted and come back out in turn.
        /// </summary>
        public void EnqueueAction(AiActionDescriptor action)
        {
            Actions.Enqueue(action);
        }

        public bool HasAction()
        {
            return Actions.Count > 0;
        }

        /// <summary>
        /// Peek and Dequeue throw InvalidOperationException on an empty queue, so check HasAction
        /// first.
        /// </summary>
        public AiActionDescriptor PeekAction()
        {
            return Actions.Peek();
        }

        public AiActionDescriptor DeqeueueAction()
        {
            return Actions.Dequeue();
        }
    }
}
