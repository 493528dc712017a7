/*
 * Orders friends in this sequence: non-anonymous before anonymous, unread messages first, larger
 * rank value first when a rank service is set, and finally display name compared in the current
 * culture.
 */
using System;
using IxlaRia;
using BravoNor.Game;
using UnityEngine;

namespace BravoNor.Social
{
    public class HeroesFriendSortComparer : SortComparerBase
    {
        public override int Compare(FriendRecord a, FriendRecord b)
        {
            if (a.IsAnonymousFriend && !b.IsAnonymousFriend)
            {
                return 1;
            }

            if (!a.IsAnonymousFriend && b.IsAnonymousFriend)
            {
                return -1;
            }

            if (a.HasUnreadMessages() && !b.HasUnreadMessages())
            {
                return -1;
            }

            if (b.HasUnreadMessages() && !a.HasUnreadMessages())
            {
                return 1;
            }

            if (IFriendsRankService != null)
            {
                int aRank = IFriendsRankService.GetRank(a.PersonaId);
                int bRank = IFriendsRankService.GetRank(b.PersonaId);

                if (aRank != bRank)
                {
                    // Reversing the comparison sorts by descending rank: a at rank 5 and b at rank
                    // 3 gives 3.CompareTo(5) = -1, so a comes first.
                    return bRank.CompareTo(aRank);
                }
            }

            return string.Compare(a.DisplayName, b.DisplayName, StringComparison.CurrentCulture);
        }

        /// <summary>
        /// Set by HeroesFriendsMenuControllerMediator; while it is null, the rank step is skipped
        /// and ties fall through to the name comparison.
        /// </summary>
        [NonSerialized]
        public IFriendsRankService IFriendsRankService;
    }
}
