using BravoNor.Engine;

namespace BravoNor.Core.Systems
{
    public class EffectEntityValidator
    {
        [Inject]
        public EntityModel Model { private get; set; }

        /// <summary>
        /// -1 means the effect came from no effect entity and is accepted. Otherwise the effect
        /// entity must still exist in the model.
        /// </summary>
        public bool HasValidEffectEntity(Effect effect)
        {
            if (effect.EffectEntityId == -1)
            {
                return true;
            }

            return Model.EntityExists(effect.EffectEntityId);
        }
    }
}
