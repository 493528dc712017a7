/*
 * Answers each connectivity query by comparing Unity's current Application.internetReachability
 * with one NetworkReachability value. "On wifi" means reachable via local area network, and
 * "online" means any state other than NotReachable.
 */
using UnityEngine;

namespace BravoNor.Common
{
    public class UnityReachabilityDetector : IReachabilityDetector
    {
        public bool IsOnWifi
        {
            get { return IsNetworkReachabilityState(NetworkReachability.ReachableViaLocalAreaNetwork); }
        }

        public bool IsOnline
        {
            get { return !IsNetworkReachabilityState(NetworkReachability.NotReachable); }
        }

        private bool IsNetworkReachabilityState(NetworkReachability reachability)
        {
            return UnityEngine.Application.internetReachability == reachability;
        }
    }
}
