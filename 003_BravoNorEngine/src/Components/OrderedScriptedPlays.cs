/*
 * Groups scripted play entity ids in list order with a turn number and two flags. Reset restores
 * the same values the field initializers give, and deep copy copies every field, giving the id
 * list new contents rather than sharing the source's list.
 */
using System.Collections.Generic;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class OrderedScriptedPlays : Component
    {
        public readonly List<int> ScriptedPlayEntities = new List<int>();
        /// <summary>
        /// -1 is the initial and reset value.
        /// </summary>
        public int TurnNumber = -1;
        public bool ContinuePlaying = false;
        public bool PlayDuringSurprise;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            TurnNumber = -1;
            ScriptedPlayEntities.Clear();
            ContinuePlaying = false;
            PlayDuringSurprise = false;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            TurnNumber = ( (OrderedScriptedPlays) source ).TurnNumber;
            ContinuePlaying = ( (OrderedScriptedPlays) source ).ContinuePlaying;
            PlayDuringSurprise = ( (OrderedScriptedPlays) source ).PlayDuringSurprise;
            ScriptedPlayEntities.Clear();
            ScriptedPlayEntities.AddRange(
                ( (OrderedScriptedPlays) source ).ScriptedPlayEntities );
        }
    }
}
