/*
 * Announces that an entity became a valid target, sorted by its relation to the source: allies of
 * sourceId get the ally signal and all others the enemy signal, each carrying only targetId.
 */
using BravoNor.Core.Utilities;

namespace BravoNor.Game
{
    public class ValidTargetSignalDispatcher
    {
        [Inject]
        public EntityBecameValidEnemyTargetSignal EntityBecameValidEnemyTargetSignal { private get; set; }

        [Inject]
        public EntityBecameValidAllyTargetSignal EntityBecameValidAllyTargetSignal { private get; set; }

        [Inject]
        public EntityUtils EntityUtils { private get; set; }

        public virtual void SendValidTargetSignal(int sourceId, int targetId)
        {
            var areAllies = EntityUtils.AreAllies(sourceId, targetId);
            if (areAllies)
            {
                EntityBecameValidAllyTargetSignal.Dispatch(targetId);
            }
            else
            {
                EntityBecameValidEnemyTargetSignal.Dispatch(targetId);
            }
        }
    }
}
