using BravoNor.Engine;
using UnityEngine;

namespace BravoNor.Application
{
	public class AndroidPlatformBridge : NativePlatformBridge
    {
        public AndroidPlatformBridge() : base()
        {
        }

        /// <summary>
        /// Reads the device's default Java locale; the country can be empty when the locale has
        /// none.
        /// </summary>
        public string GetRawCountryCode()
        {
            string countryCode = string.Empty;
            // Both Java references are disposed through using blocks to free their native handles.
            using (AndroidJavaClass jc = new AndroidJavaClass("java.util.Locale"))
            {
                using (AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("getDefault"))
                {
                    countryCode = jo.Call<string>("getCountry");
                }
            }
            return countryCode;
        }

        public string GetRawLanguageCode()
        {
            string localeLower = string.Empty;
            using (AndroidJavaClass jc = new AndroidJavaClass("java.util.Locale"))
            {
                using (AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("getDefault"))
                {
                    localeLower = jo.Call<string>("getLanguage");
                }
            }
            return localeLower;
        }

        /// <summary>
        /// Always empty on this platform.
        /// </summary>
        public string GetRawLanguageScriptCode()
        {
            return string.Empty;
        }
    }
}
