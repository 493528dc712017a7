/*
 * Orders friend records with regular friends before anonymous ones. Within the same group, records
 * with unread messages come first, then display names in ascending order. Example: a regular
 * friend 'Zed' with unread messages sorts before a regular friend 'Amy' without any.
 */
using UnityEngine;

namespace IxlaRia {
    public class FriendsSortComparerOffline : SortComparerBase
    {
        public override int Compare(FriendRecord a, FriendRecord b)
        {
            // if the both records are regular friends or both are anonymous
            if (a.IsAnonymousFriend && b.IsAnonymousFriend || (!a.IsAnonymousFriend && !b.IsAnonymousFriend)) {
                if (a.HasUnreadMessages() && !b.HasUnreadMessages())
                {
                    return -1;
                }
                if (!a.HasUnreadMessages() && b.HasUnreadMessages())
                {
                    return 1;
                }
                // Reached only when both records have unread messages or neither does.
                return a.DisplayName.CompareTo(b.DisplayName);
            }
            
            if (!a.IsAnonymousFriend && b.IsAnonymousFriend) {
                return -1;
            }
            if (a.IsAnonymousFriend && !b.IsAnonymousFriend) {
                return 1;
            }
            
            return 1;
        }
    }
}
