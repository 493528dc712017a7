/*
 * Effect carrying a DeckPosition for placing a card in a deck. DeepCopyFrom copies it, and
 * HandleReturnToPool sets it back to Top before the base class resets.
 */
namespace BravoNor.Engine.Effects
{
    public class ReturnCardToPlayersDeckEffect : NonBlockingEffect
    {
        public DeckPosition DeckPosition;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            DeckPosition = DeckPosition.Top;
            base.HandleReturnToPool(instanceManager);
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            DeckPosition = ((ReturnCardToPlayersDeckEffect)source).DeckPosition;
            base.DeepCopyFrom(source, instanceManager);
        }
    }
}
