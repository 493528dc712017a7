/*
 * Describes one scripted play with two ints and an Executed flag. Reset writes -1 to CardGuid and
 * LaneIndex and false to Executed; deep copy copies all three from the component passed in.
 */
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class ScriptedPlay : Component
    {
        public int CardGuid;
        public int LaneIndex;
        public bool Executed;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            CardGuid = -1;
            LaneIndex = -1;
            Executed = false;
        }

        public void DeepCopyFrom(object cloneComponent, InstanceManager instanceManager)
        {
            CardGuid = ( (ScriptedPlay) cloneComponent ).CardGuid;
            LaneIndex = ( (ScriptedPlay) cloneComponent ).LaneIndex;
            Executed = ( (ScriptedPlay) cloneComponent ).Executed;
        }
    }
}
