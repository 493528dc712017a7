/*
 * Keeps screens in the order they were pushed, with the end of the list as the top. Peek and pop
 * return null rather than throwing on an empty stack, and the bulk pops return the removed screens
 * top first.
 */
namespace BravoNor
{
    using BravoNor.Common;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class ScreenStack
    {
        private readonly List<ScreenRequest> Screens = new List<ScreenRequest>();

        public void Push(ScreenRequest screen)
        {
            this.Screens.Add(screen);
        }

        public ScreenRequest GetPreviousScreen()
        {
            // Returns the screen second from the top, or null when fewer than two screens are
            // held.
            if (this.Screens.Count > 1)
            {
                return this.Screens[this.Screens.Count - 2];
            }
            return null;
        }

        public ScreenRequest TryPeekScreenStack()
        {
            if (this.Screens.Count > 0)
            {
                return this.Screens[this.Screens.Count - 1];
            }
            return null;
        }

        public ScreenRequest TryPopScreenStack()
        {
            ScreenRequest screen;
            if (this.Screens.Count > 0)
            {
                screen = this.Screens[this.Screens.Count - 1];
                this.Screens.RemoveAt(this.Screens.Count - 1);
                return screen;
            }

            return null;
        }

        /// <summary>
        /// Searches from the bottom, so when names repeat the earliest pushed screen with that name
        /// is returned.
        /// </summary>
        public ScreenRequest FindScreen(string screenName)
        {
            foreach (var screen in this.Screens)
            {
                if (screen.Name == screenName)
                {
                    return screen;
                }
            }

            return null;
        }

        /// <summary>
        /// Pops down to the topmost screen with this name, which stays on the stack; if no screen
        /// has the name, the stack is emptied. For example, stack A, B, C with PopTo("A") returns
        /// [C, B] and leaves A.
        /// </summary>
        public List<ScreenRequest> PopTo(string screenName)
        {
            var toReturn = new List<ScreenRequest>();
            while (this.Screens.Count > 0) {
                var currentScreen = TryPeekScreenStack();
                if (currentScreen == null || currentScreen.Name == screenName)
                {
                    break;
                }

                TryPopScreenStack();
                toReturn.Add(currentScreen);
            }
            return toReturn;
        }

        /// <summary>
        /// Pops up to numToPop screens: zero or a negative count returns an empty list, and a count
        /// larger than the stack empties it.
        /// </summary>
        public List<ScreenRequest> PopCount(int numToPop) {
            var toReturn = new List<ScreenRequest>();
            while (this.Screens.Count > 0 && toReturn.Count < numToPop)
            {
                ScreenRequest currentScreen = TryPopScreenStack();
                if (currentScreen == null)
                {
                    break;
                }

                toReturn.Add(currentScreen);
            }
            return toReturn;
        }

        public void Remove(ScreenRequest screen)
        {
            // Removes only the first occurrence, and does nothing if the screen is absent.
            this.Screens.Remove(screen);
        }

        public int Count
        {
            get
            {
                return Screens.Count;
            }
        }
    }
}
