using System;
using System.Collections.Generic;
using ProtoBuf;
using BravoNor.Common;

namespace BravoNor.Engine.Data
{
    /*
     * Facilitates saving a portion of user data in player storage
     */
    [ProtoContract]
    public class User
    {
        /// <summary>
        /// Field numbers identify values in saved data. Renumbering or reusing one makes existing
        /// saves load into the wrong member.
        /// </summary>
        [ProtoMember(1)]
        public string LegacyProperty_Id;

        [ProtoMember(2)]
        public DateTime LegacyProperty_InstallDateTime;

        [ProtoMember(3)]
        public Dictionary<string, int> TagCounters;

        /// <summary>
        /// Stores dates by named user action and tag
        /// </summary>
        [ProtoMember(4)]
        public Dictionary<string, Dictionary<string, long>> NamedDates;

        [ProtoMember(5)]
        public string BatchIdentifier;
    }
}
