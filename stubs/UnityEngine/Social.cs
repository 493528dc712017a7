// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms: the active social platform (a platform plugin may
// replace it); by default the local platform, whose user is not signed in, so achievement reports fail.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        void ReportProgress(string achievementID, double progress, Action<bool> callback);
    }

    internal sealed class LocalUser : ILocalUser
    {
        public string userName { get { return string.Empty; } }
        /// <summary>
        /// Always false: this stub has no Authenticate, which in Unity signs the local user in.
        /// </summary>
        public bool authenticated { get { return false; } }
    }

    internal sealed class LocalPlatform : ISocialPlatform
    {
        private readonly LocalUser user = new LocalUser();

        public ILocalUser localUser { get { return user; } }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (!user.authenticated)
            {
                Debug.LogWarning("ReportProgress: the local user is not authenticated.");
            }
            if (callback != null)
            {
                callback(user.authenticated);
            }
        }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        private static ISocialPlatform active;

        public static ISocialPlatform Active
        {
            get { return active ?? (active = new LocalPlatform()); }
            set { active = value; }
        }

        public static ILocalUser localUser
        {
            get { return Active.localUser; }
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Active.ReportProgress(achievementID, progress, callback);
        }
    }
}
