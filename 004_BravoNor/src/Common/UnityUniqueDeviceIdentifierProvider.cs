/*
 * Gets a device identifier by calling into the Android Java runtime through Unity's
 * AndroidJavaClass and AndroidJavaObject bridge. GetUniqueDeviceId reads the Settings.Secure
 * android_id value through the current Unity player activity's content resolver.
 */
using UnityEngine;
using BravoNor.Common;

namespace BravoNor.Common
{
    public class UnityUniqueDeviceIdentifierProvider : UniqueDeviceIdentifierProvider
    {
        public string GetUniqueDeviceId()
        {
            return GetAndroidDeviceId();
        }

        private static string GetAndroidDeviceId()
        {
            // This chain needs a running Android player that has a current activity. It goes
            // UnityPlayer.currentActivity, then getContentResolver, then the static
            // Settings.Secure.getString lookup with that resolver.
            var clsUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            var objActivity = clsUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            var objResolver = objActivity.Call<AndroidJavaObject>("getContentResolver");
            var clsSecure = new AndroidJavaClass("android.provider.Settings$Secure");
            var id = clsSecure.CallStatic<string>("getString", objResolver, "android_id");
            return id;
        }

        private static string GetAndroidAdvertiserId()
        {
            var clsUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            var objActivity = clsUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            var clsAdClient  = new AndroidJavaClass("com.google.android.gms.ads.identifier.AdvertisingIdClient");
            var info = clsAdClient.CallStatic<AndroidJavaObject>("getAdvertisingIdInfo", objActivity);
            var id = info.Call<string>("getId");
            return id;
        }
    }
}
