/*
 * Exposes the friends menu to HeroesFriendsMenuControllerMediator.
 */
using IxlaRia;
using strange.extensions.mediation.impl;

namespace BravoNor.Social
{
    public class HeroesFriendsMenuControllerView : View
    {
        public FriendsMenuView FriendsMenuView;
    }
}
