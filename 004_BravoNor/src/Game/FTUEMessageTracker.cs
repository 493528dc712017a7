/*
 * Keeps a list of tutorial message mediators and reports whether any tracked one is visible.
 * Callers pair Track with StopTracking; duplicates are allowed and Remove drops only the first
 * match.
 */
using System.Collections.Generic;

namespace BravoNor.Game
{
    public class FTUEMessageTracker
    {
        private readonly List<FTUEMessageViewComponentMediator> TrackedMessages = new List<FTUEMessageViewComponentMediator>();

        public void Track(FTUEMessageViewComponentMediator message)
        {
            TrackedMessages.Add(message);
        }

        public void StopTracking(FTUEMessageViewComponentMediator message)
        {
            TrackedMessages.Remove(message);
        } 
        
        public bool AreAnyMessagesVisible()
        {
            for (int i = 0; i < TrackedMessages.Count; i++)
            {
                // Returns on the first visible message; an empty list gives false.
                if (TrackedMessages[i].IsVisible())
                {
                    return true;
                }
            }
            return false;
        }
    }
}
