using System.Collections.Generic;

namespace IxlaRia
{
	/// <summary>
	/// Facebook login and the Facebook user and friends information.
	/// </summary>
	public interface NimbleFacebook
	{
		/// <summary>
		/// Each request answers only through its RequestCallback, never a return value; only the
		/// token and the state are read directly.
		/// </summary>
		void Login(string[] permissions, NimbleBridge_Facebook2.RequestCallback requestCallback);

		void Logout();

		void RequestFriendsInfo(Dictionary<string, string> dict, NimbleBridge_Facebook2.RequestCallback requestCallback);

		void RequestUserInfo(Dictionary<string, string> dict, NimbleBridge_Facebook2.RequestCallback requestCallback);

		void ConnectToFB(string accessToken);

		string GetAccessToken();

		NimbleBridge_Facebook2.State GetState();
	}
}
