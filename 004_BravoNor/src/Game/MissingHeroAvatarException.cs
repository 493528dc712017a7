/*
 * Thrown when a hero avatar prefab can't be instantiated; names the id.
 */
using System;

namespace BravoNor.Game
{
    public class MissingHeroAvatarException : Exception
    {
        public MissingHeroAvatarException(string heroId) : base("No hero avatar by id: " + heroId)
        {
        }
    }
}
