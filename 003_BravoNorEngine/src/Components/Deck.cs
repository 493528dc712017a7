using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    // A component that marks an entity as a deck, which should contain cards that can be drawn.
    public class Deck : Component
    {
        /// <summary>
        /// Zero is both the reset value and the smallest allowed size.
        /// </summary>
        public int MinimumSize;
        public bool ShuffleAtStartOfGame;

        /// <summary>
        /// Both fields go back to their declared defaults for reuse.
        /// </summary>
        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            MinimumSize = 0;
            ShuffleAtStartOfGame = false;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            MinimumSize = ( (Deck) source ).MinimumSize;
            ShuffleAtStartOfGame = ( (Deck) source ).ShuffleAtStartOfGame;
        }
    }
}
