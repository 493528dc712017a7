using UnityEngine;

namespace BravoNor.Application {
    public class DefineReader {
        private static DefineReader Instance;

        public virtual bool IsAndroid() {
            #if UNITY_ANDROID && !UNITY_EDITOR
                return true;
            #else
                return false;
            #endif
        }

        public virtual bool IsIOS() {
            #if UNITY_IOS && !UNITY_EDITOR
                return true;
            #else
                return false;
            #endif
        }

        public virtual bool IsCheatsEnabled() {
            #if HEROES_CHEATS_ENABLED
                return true;
            #else
                return false;
            #endif
        }

        public virtual bool IsPerfTrackingEnabled() {
            #if PERFORMANCE_TRACKING_ENABLED
                return true;
            #else
                return false;
            #endif
        }

        public virtual bool IsTimeTrackingEnabled() {
            #if TIME_TRACKING_ENABLED
                return true;
            #else
                return false;
            #endif
        }

        public virtual bool IsDebug() {
            #if UNITY_EDITOR
                return true;
            #else
                return false;
            #endif
        }

        public virtual bool IsEditor() {
            #if UNITY_EDITOR
                return true;
            #else
                return false;
            #endif
        }

        public static DefineReader GetInstance() {
            if( Instance == null ) {
                Instance = new DefineReader();
            }
            return Instance;
        }
    }
}
