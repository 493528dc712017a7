/*
 * Keeps a LocalNotificationsConfig in a serialized field and hands that same object back from
 * ToJsonObject.
 */
using BravoNor.Common;
using BravoNor.LocalNotifications;
using UnityEngine;

namespace BravoNor.LocalNotifications
{
    public class LocalNotificationsConfigComponent : MonoBehaviour, JsonEnabledAssetProcessor
    {
        public LocalNotificationsConfig LocalNotificationsConfigs;

        public object ToJsonObject()
        {
            return LocalNotificationsConfigs;
        }
    }
}
