/*
 * Holds the remove-friend view, a text field for the friend's name and a profile view; it has no
 * behavior of its own.
 */
using IxlaRia;
using BravoNor.PVP;
using strange.extensions.mediation.impl;
using UnityEngine.UI;

namespace BravoNor.Social
{
    public class HeroesRemoveFriendView : View
    {
        public RemoveFriendView RemoveFriendView;
        public Text FriendName;
        public PvpProfileInstantiatingView PvpProfileInstantiatingView;
    }
}
