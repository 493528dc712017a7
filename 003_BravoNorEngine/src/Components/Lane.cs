/*
 * Tracks which fighters each player has in one lane, keeping each player's list in lane order with
 * index 0 at the front. Adds go through GetOrCreateFightersForPlayer, and RemoveFighter deletes a
 * player's entry once it empties, so a player key exists only while that player has fighters; the
 * front lookup and the opposition check rely on this. LanePlacementData lets callers choose the
 * insertion index.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public struct LanePlacementData
    {
        public int CardId;
        public int LaneId;
        public int PlayerId;
        public int OrderInLane;

        public LanePlacementData(int cardId, int laneId, int playerId, int orderInLane)
        {
            CardId = cardId;
            LaneId = laneId;
            PlayerId = playerId;
            OrderInLane = orderInLane;
        }
    }

    public class Lane : Component
    {
        public const int FRONT_POSITION_ORDER = 0;

        /// <summary>
        /// Every stored list is non-empty: lists are created only on an add and removed once
        /// emptied.
        /// </summary>
        public readonly Dictionary<int, List<int>> PlayerToFighterMap =
            new Dictionary<int, List<int>>();
        public int CombatOrderIndex;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            PlayerToFighterMap.Clear();
            CombatOrderIndex = 0;
        }

        /// <summary>
        /// Null from the lookup gives -1; an empty list would throw, which the non-empty rule above
        /// prevents.
        /// </summary>
        public int GetFrontFighterForPlayer(int playerId)
        {
            List<int> fighters = GetFightersForPlayer( playerId );
            return fighters?[ FRONT_POSITION_ORDER ] ?? -1;
        }

        /// <summary>
        /// Returns the live list, not a copy, or null when the player has no fighters here.
        /// </summary>
        public List<int> GetFightersForPlayer(int playerId)
        {
            PlayerToFighterMap.TryGetValue( playerId, out List<int> fighters );
            return fighters;
        }

        public IList<int> GetFightersNotForPlayer(int playerId)
        {
            List<int> fighters = new List<int>();

            foreach ( KeyValuePair<int, List<int>> kvp in PlayerToFighterMap )
            {
                if ( kvp.Key != playerId )
                {
                    fighters.AddRange( kvp.Value );
                }
            }

            return fighters;
        }

        public int GetNumFightersForPlayer(int playerId)
        {
            List<int> fighters = GetFightersForPlayer( playerId );
            return fighters?.Count ?? 0;
        }

        public int GetNumTotalFighters()
        {
            int numTotalFighters = 0;

            foreach ( List<int> fighters in PlayerToFighterMap.Values )
            {
                numTotalFighters += fighters.Count;
            }

            return numTotalFighters;
        }

        /// <summary>
        /// Index in whichever player's list holds the fighter, 0 being front; -1 if none. With
        /// {1:[4,8]}, fighter 8 gives 1.
        /// </summary>
        public int GetOrderInLane(int fighterId)
        {
            foreach ( List<int> fighters in PlayerToFighterMap.Values )
            {
                int order = fighters.IndexOf( fighterId );
                if ( order > -1 )
                {
                    return order;
                }
            }

            return -1;
        }

        public int GetPlayerForFighter(int fighterId)
        {
            foreach ( int playerId in PlayerToFighterMap.Keys )
            {
                foreach ( int fighter in PlayerToFighterMap[playerId] )
                {
                    if ( fighter == fighterId )
                    {
                        return playerId;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Appends at the back: OrderInLane is the current count, so with fighters [4,8] the new
        /// fighter lands at index 2.
        /// </summary>
        public void AddFighterForPlayer(int playerId, int fighterId)
        {
            List<int> playerFighters = GetOrCreateFightersForPlayer( playerId );
            LanePlacementData placementData = new LanePlacementData {
                PlayerId = playerId,
                CardId = fighterId,
                OrderInLane = playerFighters.Count
            };

            AddFighterForPlayer( placementData );
        }

        /// <summary>
        /// Inserts at OrderInLane when it is at most Count, else appends; a negative order makes
        /// List.Insert throw. Returns the card's first index afterwards: with [4,8] and card 9,
        /// order 0 returns 0 and order 7 returns 2.
        /// </summary>
        public int AddFighterForPlayer(LanePlacementData placement)
        {
            List<int> playerFighters = GetOrCreateFightersForPlayer( placement.PlayerId );
            if( placement.OrderInLane <= playerFighters.Count )
            {
                playerFighters.Insert( placement.OrderInLane, placement.CardId );
            }
            else
            {
                playerFighters.Add( placement.CardId );
            }

            return playerFighters.IndexOf( placement.CardId );
        }

        private List<int> GetOrCreateFightersForPlayer(int playerId)
        {
            if ( !PlayerToFighterMap.TryGetValue( playerId, out List<int> fighters ) )
            {
                fighters = new List<int>();

                PlayerToFighterMap.Add( playerId, fighters );
            }

            return fighters;
        }

        /// <summary>
        /// Takes one occurrence of the card out of every player's list, then drops players left
        /// empty; the drop happens in a second loop because changing a dictionary while enumerating
        /// it throws.
        /// </summary>
        public void RemoveFighter(int cardId)
        {
            IList<int> playersToRemoveFrom = new List<int>();

            foreach ( KeyValuePair<int, List<int>> kvp in PlayerToFighterMap )
            {
                kvp.Value.Remove( cardId );
                if ( kvp.Value.Count == 0 )
                {
                    playersToRemoveFrom.Add( kvp.Key );
                }
            }

            foreach ( int playerId in playersToRemoveFrom )
            {
                PlayerToFighterMap.Remove( playerId );
            }
        }

        public bool ContainsFighter(int cardId)
        {
            foreach ( List<int> fighters in PlayerToFighterMap.Values )
            {
                if ( fighters.Contains( cardId ) )
                {
                    return true;
                }
            }
            return false;
        }

        public static IEnumerable<int> GetPlayersInLane(Lane laneComponent)
        {
            return laneComponent.PlayerToFighterMap.Keys;
        }

        /// <summary>
        /// More than one key means two or more players have fighters here.
        /// </summary>
        public static bool HasOpposingCardInLane(Lane laneComponent)
        {
            return laneComponent.PlayerToFighterMap.Count > 1;
        }

        /// <summary>
        /// Returns the live key collection, which must not be enumerated while a player entry is
        /// added or removed.
        /// </summary>
        public IEnumerable<int> GetActivePlayers()
        {
            return PlayerToFighterMap.Keys;
        }

        /// <summary>
        /// Each list is copied into a new List, so the two lanes never share a fighter list.
        /// </summary>
        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            PlayerToFighterMap.Clear();

            foreach ( KeyValuePair<int, List<int>> kvp in ( ( Lane ) source).PlayerToFighterMap )
            {
                List<int> fighters = new List<int>();
                fighters.AddRange( kvp.Value );
                PlayerToFighterMap.Add( kvp.Key, fighters );
            }

            CombatOrderIndex = ( (Lane) source ).CombatOrderIndex;
        }
    }
}
