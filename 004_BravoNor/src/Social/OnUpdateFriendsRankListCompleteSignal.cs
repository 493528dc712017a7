/*
 * Signal with no payload; its listeners run when it is dispatched.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Social
{
	public class OnUpdateFriendsRankListCompleteSignal : Signal {
	}
}
