/*
 * Checks whether an effect's source entity still exists in the EntityModel.
 */
using BravoNor.Engine;

namespace BravoNor.Core.Systems
{
    public class EffectSourceValiator
    {
        [Inject]
        public EntityModel Model { private get; set; }

        public bool HasValidSourceEntity(Effect effect)
        {
            // An effect with source id -1 has no source entity, so it passes the check.
            if (effect.SourceId == -1)
            {
                return true;
            }

            var source = Model.GetEntityById(effect.SourceId);
            return source != null;
        }
    }
}
