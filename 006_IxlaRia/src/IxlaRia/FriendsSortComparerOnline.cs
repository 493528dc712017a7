/*
 * Puts regular friends before anonymous ones, then records with unread messages first within a
 * group, then display names ascending. Example: two anonymous friends 'Bo' and 'Al', neither with
 * unread messages, compare as 1, so 'Al' comes first.
 */
using UnityEngine;

namespace IxlaRia {
    public class FriendsSortComparerOnline : SortComparerBase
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
