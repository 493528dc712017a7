/*
 * Gathers three social user values that may arrive separately, in any order and more than once,
 * and sends them as one event once all three are present. Each call to AddUserDataAndDispatch
 * stores or replaces one value by its type key and then checks whether every required key is
 * there. When they are, SendCopernicusEvent converts the values into a CopernicusSocialUserEvent,
 * empties the store and dispatches the injected signal. The signal must be injected before the
 * call that completes the set.
 */
using System;
using System.Collections.Generic;
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
    public class CopernicusSocialUserTracker
    {
        [Inject]
        public SendCopernicusSocialUserSignal SendCopernicusSocialUserSignal { private get; set; }

        private readonly Dictionary<string, object> UserDataDict = new Dictionary<string, object>();
        /// <summary>
        /// The order matters: SendCopernicusEvent reads index 0 as the id and indexes 1 and 2 as
        /// the two counts.
        /// </summary>
        private readonly string[] RequiredDataTypes = {
            "FBID",
            "FBFriends",
            "InGameFriends"
        };


        public CopernicusSocialUserTracker()
        {

        }

        public void AddUserDataAndDispatch(string userDataType, object userDataValue)
        {
            // A repeated type replaces the earlier value instead of throwing, so the latest value
            // wins.
            if (!UserDataDict.ContainsKey(userDataType))
            {
                UserDataDict.Add(userDataType, userDataValue);
            }
            else
            {
                UserDataDict[userDataType] = userDataValue;
            }

            if (IsReadyForDispatch())
            {
                SendCopernicusEvent();
            }
        }

        private void SendCopernicusEvent()
        {
            // Convert.ToInt32 throws on a value it cannot convert, and the store is then not
            // cleared.
            var copernicusUserEvent = new CopernicusSocialUserEvent
            {
                FbId = UserDataDict[RequiredDataTypes[0]].ToString(),
                FbFriends = Convert.ToInt32(UserDataDict[RequiredDataTypes[1]]),
                InGameFriends = Convert.ToInt32(UserDataDict[RequiredDataTypes[2]])
            };

            // Clearing before dispatch means a later update to a single type sends nothing until
            // all three types arrive again.
            UserDataDict.Clear();
            SendCopernicusSocialUserSignal.Dispatch(copernicusUserEvent);
        }

        private bool IsReadyForDispatch()
        {
            bool isReadyForDispatch = true;

            foreach (var requiredType in RequiredDataTypes)
            {
                // For example, with FBID and FBFriends stored but no InGameFriends, the result is
                // false.
                isReadyForDispatch &= UserDataDict.ContainsKey(requiredType);
            }

            return isReadyForDispatch;
        }
    }
}
