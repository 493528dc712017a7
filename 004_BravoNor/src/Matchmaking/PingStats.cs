/*
 * Mutable hashtable of ping statistics, with the measured ping time stored under PingTime.
 */
using System.Collections;

namespace BravoNor.Matchmaking
{
    public class PingStats
    {
        public const string PINGTIME_KEY = "PingTime";
        public readonly Hashtable Stats = new Hashtable();
    }
}
