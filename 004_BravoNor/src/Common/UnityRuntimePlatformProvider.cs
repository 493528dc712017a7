/*
 * Maps Unity runtime platforms to the asset bundle folder names used on the asset server.
 * GetPlatformAssetBundleFolder returns the lowercased name for the running platform, while
 * GetPlatformString and GetCurrentPlatformString return the constant in its mixed case. Editor and
 * standalone player share one name per operating system, and both web players share one. Any
 * platform without a case throws ArgumentException.
 */
using BravoNor.Multiplayer.Config;
using System;
using UnityEngine;

namespace BravoNor.Common
{
    public class UnityRuntimePlatformProvider : PlatformProvider, IPlatformProvider
    {
        // These are the platform maps for the asset bundle folders on both prod and alpha.
        // Keys on the asset server must match exactly to these strings for retrieving the files.
        public const string PLATFORM_STRING_ANDROID = "Android";
        public const string PLATFORM_STRING_IOS = "iOS";
        public const string PLATFORM_STRING_WEBPLAYER = "WebPlayer";
        public const string PLATFORM_STRING_WINDOWS = "Windows";
        public const string PLATFORM_STRING_OSX = "OSX";

        public string GetPlatformAssetBundleFolder()
        {
            // Example: on RuntimePlatform.OSXEditor this gives OSX, lowercased to osx.
            return GetPlatformFolderForAssetBundles(UnityEngine.Application.platform).ToLowerInvariant();
        }

        /// <summary>
        /// The generic parameter accepts any struct, but only RuntimePlatform passes the check. The
        /// value is converted by name: it is turned into a string with ToString and parsed back
        /// with Enum.Parse, so RuntimePlatform.Android becomes "Android" and then Android again.
        /// </summary>
        public string GetPlatformString<T>(T platform) where T : struct
        {
            // The type check runs before the parse, so a different enum that happens to share a
            // member name is rejected rather than converted.
            if (typeof(T) != typeof(RuntimePlatform))
            {
                throw new ArgumentException("Platform specified must be of type RuntimePlatform.");
            }

            RuntimePlatform runtimePlatform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), platform.ToString());
            return GetPlatformFolderForAssetBundles(runtimePlatform);
        }

	public string GetCurrentPlatformString()
	{
	    return GetPlatformString(UnityEngine.Application.platform);
	}

        private string GetPlatformFolderForAssetBundles(RuntimePlatform platform)
        {
            switch (platform)
            {
                case RuntimePlatform.Android:
                    return PLATFORM_STRING_ANDROID;

                case RuntimePlatform.IPhonePlayer:
                    return PLATFORM_STRING_IOS;

                case RuntimePlatform.WindowsWebPlayer:
                case RuntimePlatform.OSXWebPlayer:
                    return PLATFORM_STRING_WEBPLAYER;

                case RuntimePlatform.WindowsEditor:
                case RuntimePlatform.WindowsPlayer:
                    return PLATFORM_STRING_WINDOWS;

                case RuntimePlatform.OSXEditor:
                case RuntimePlatform.OSXPlayer:
                    return PLATFORM_STRING_OSX;

                // Platforms such as Linux or WebGL reach this branch and throw instead of getting
                // a folder.
                default:
                    throw new ArgumentException("Unhandled platform: " + platform);
            }
        }
    }
}
