/*
 * Parameterless signal; FriendBinder maps it to ShowAddFriendCommand, which opens the add-friend
 * screen.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class AddFriendSignal : Signal {}
}
