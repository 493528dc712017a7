/*
 * Adds one to the count of every TurnCounter component each time a turn ends. The query is taken
 * from the InstanceManager pool on each call and returned after the loop.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems
{
    public class TurnCountSystem : EffectSystem
    {
        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EntityFinder Finder { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<TurnEndEffect>(ProcessEffect);
        }

        public void ProcessEffect(TurnEndEffect effect)
        {
            EntityQuery query = CreateTurnQuery();

            foreach (Entity entity in Finder.FindEntities(query))
            {
                TurnCounter counter = entity.GetComponent<TurnCounter>();
                // With two entities whose TurnCounter is at 4, both read 5 after one turn end.
                counter.Count++;
            }

            Instances.Return(query);
        }

        private EntityQuery CreateTurnQuery()
        {
            return HasComponentQuery.GetInstance<TurnCounter>(Instances);
        }
    }
}
