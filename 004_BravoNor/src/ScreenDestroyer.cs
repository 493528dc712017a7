/*
 * Holds its own copy of screen requests and destroys them on demand. The list is copied at
 * construction, so later changes to the passed collection are not seen. DestroyOldScreens skips
 * null entries, and Contains uses the list's default equality.
 */
using System.Collections.Generic;

namespace BravoNor
{
    public class ScreenDestroyer
    {
        private readonly List<ScreenRequest> Screens;

        public ScreenDestroyer()
        {
            Screens = new List<ScreenRequest>();
        }

        public ScreenDestroyer(ScreenRequest screen)
        {
            Screens = new List<ScreenRequest> { screen };
        }

        public ScreenDestroyer(IEnumerable<ScreenRequest> screens)
        {
            Screens = new List<ScreenRequest>(screens);
        }

        public void DestroyOldScreens()
        {
            foreach (var screen in Screens)
            {
                if (screen != null)
                {
                    screen.Destroy();
                }
            }
        }

        public bool Contains(ScreenRequest screen)
        {
            return Screens.Contains(screen);
        }
    }
}
