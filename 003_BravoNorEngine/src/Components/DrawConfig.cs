/*
 * Three draw counts held as plain ints with no range checks; nothing here reads them, so their
 * meaning lies with the code that consumes the component.
 */
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    // Defines how cards should be drawn from this player's deck.
    public class DrawConfig : Component
    {
        public int InitialDrawsFromDeck;
        public int InitialDrawsFromSuperpowerPool;
        public int NumToDrawFromDeckPerTurn;

        /// <summary>
        /// Resets all three counts to 0, matching a freshly constructed instance.
        /// </summary>
        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            InitialDrawsFromDeck = 0;
            InitialDrawsFromSuperpowerPool = 0;
            NumToDrawFromDeckPerTurn = 0;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            InitialDrawsFromDeck = ( (DrawConfig) source ).InitialDrawsFromDeck;
            InitialDrawsFromSuperpowerPool = ( (DrawConfig) source ).InitialDrawsFromSuperpowerPool;
            NumToDrawFromDeckPerTurn = ( (DrawConfig) source ).NumToDrawFromDeckPerTurn;
        }
    }
}
