/*
 * Records one boolean roll per event id and answers lookups for it. RecordRoll uses
 * Dictionary.Add, so recording the same event twice throws ArgumentException; GetRoll checks
 * HasRolled first and throws the custom exception for an unknown event.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class SuperBlockHistory : Component
    {
        public readonly Dictionary<int, bool> Rolls = new Dictionary<int, bool>();

        public bool HasRolled(int eventId)
        {
            return Rolls.ContainsKey( eventId );
        }

        public void RecordRoll(int eventId, bool roll)
        {
            Rolls.Add( eventId, roll );
        }

        public bool GetRoll(int eventId)
        {
            if ( !HasRolled( eventId ) )
            {
                throw new SuperblockHistoryException( eventId );
            }

            return Rolls[ eventId ];
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            Rolls.Clear();
        }

        /// <summary>
        /// Uses the indexer, so event ids already present here are overwritten rather than
        /// throwing.
        /// </summary>
        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            SuperBlockHistory sourceComponent = ( (SuperBlockHistory) source );
            foreach ( int eventId in sourceComponent.Rolls.Keys )
            {
                Rolls[ eventId ] = sourceComponent.Rolls[ eventId ];
            }
        }
    }

    /// <summary>
    /// Thrown by GetRoll; the message names the missing event id.
    /// </summary>
    public class SuperblockHistoryException : Exception
    {
        public SuperblockHistoryException(int eventId)
            : base( $"No roll found for event: {eventId}" )
        {
        }
    }
}
