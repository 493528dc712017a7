/*
 * Holds two strings that reset to null; deep copy shares the source's string references, which is
 * enough because .NET strings are immutable.
 */
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class Hero : Component
    {
        public string Guid;
        public string AssetId;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            Guid = null;
            AssetId = null;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            Guid = ( (Hero) source ).Guid;
            AssetId = ( (Hero) source ).AssetId;
        }
    }
}
