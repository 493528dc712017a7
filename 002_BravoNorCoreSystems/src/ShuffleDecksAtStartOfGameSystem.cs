/*
 * At game start, finds every entity with a Deck component. For each deck flagged
 * ShuffleAtStartOfGame, it queues a ShuffleCardPoolEffect aimed at the player whose
 * DeckAssociation points to that deck. Queries are taken from the InstanceManager pool and
 * returned once their loops end.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems
{
    public class ShuffleDecksAtStartOfGameSystem : EffectSystem
    {
        [Inject]
        public InstanceManager InstanceManager { private get; set; }

        [Inject]
        public EntityFinder EntityFinder { private get; set; }

        [Inject]
        public EffectCollection EffectCollection { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<StartGameEffect>(ProcessEffect);
        }

        public void ProcessEffect(StartGameEffect effect)
        {
            HasComponentQuery query = HasComponentQuery.GetInstance<Deck>(InstanceManager);

            foreach (Entity deck in EntityFinder.FindEntities(query))
            {
                // Decks with the flag off are left in their current order.
                if (deck.GetComponent<Deck>().ShuffleAtStartOfGame)
                {
                    AddShuffleDeckEffect(deck);
                }
            }

            InstanceManager.Return(query);
        }

        private void AddShuffleDeckEffect(Entity deckEntity)
        {
            // Each shuffle goes in as its own group, so decks shuffle one group after another.
            // The shuffle names the deck's player, as ShuffleCardPoolSystem reads it.
            var effect = InstanceManager.Acquire<ShuffleCardPoolEffect>(true);
            effect.TargetId = GetPlayerIdForDeck(deckEntity.Id);
            EffectCollection.AddGroup(effect);
        }

        private int GetPlayerIdForDeck(int deckId)
        {
            HasComponentQuery query = HasComponentQuery.GetInstance<DeckAssociation>(InstanceManager);
            // Stays -1 when no player's DeckAssociation names the deck. If several players name
            // it, the last one found wins, because the loop does not stop at a match.
            int playerId = -1;

            foreach (Entity player in EntityFinder.FindEntities(query))
            {
                if (player.GetComponent<DeckAssociation>().DeckEntityId == deckId)
                {
                    playerId = player.Id;
                }
            }

            InstanceManager.Return(query);
            return playerId;
        }
    }
}
