// Stand-in for Google Play Games' PlayGamesUserProfile and PlayGamesLocalUser: the player, who is never signed in
// here, so the name and avatar URL are empty.
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesUserProfile : IUserProfile
    {
        public string userName
        {
            get { return string.Empty; }
        }

        public string AvatarURL
        {
            get { return string.Empty; }
        }
    }

    public class PlayGamesLocalUser : PlayGamesUserProfile, ILocalUser
    {
        public bool authenticated
        {
            get { return false; }
        }
    }
}
