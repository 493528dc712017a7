using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    public class TurnCountGetter
    {
        [Inject]
        public EntityModel Model { private get; set; }

        /// <summary>
        /// The count of the first TurnCounter in the model; 0 before any counter exists.
        /// </summary>
        public int GetTurnCount()
        {
            foreach (Entity entity in Model.GetAllEntities())
            {
                TurnCounter counter = entity.GetComponent<TurnCounter>();
                if (counter != null)
                {
                    return counter.Count;
                }
            }

            return 0;
        }
    }
}
