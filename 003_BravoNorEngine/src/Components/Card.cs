/*
 * Identifies a card by an integer Guid, using -1 as the invalid sentinel after pooling.
 */
namespace BravoNor.Engine.Components
{
    public class Card : Component, Poolable, DeepCopyable
    {
        public const int INVALID_CARD_GUID = -1;
        public int Guid;

        /// <summary>
        /// Only positive ids pass, so both the -1 sentinel and 0 are rejected; e.g. 7 is valid.
        /// </summary>
        public static bool ValidId(int cardGuid)
        {
            return cardGuid > 0;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            Guid = INVALID_CARD_GUID;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            Guid = ((Card)source).Guid;
        }

        public override string ToString()
        {
            return "Card: " + Guid;
        }
    }
}
