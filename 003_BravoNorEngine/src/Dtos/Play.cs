/*
 * A player's move as a pooled, deep-copyable object: card, player, ordered target ids, play type
 * and position in the target location. HandleReturnToPool puts the fields back to -1, empty or 0,
 * so a reused instance looks unset. Both Clone overloads fill their copy through DeepCopyFrom.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BravoNor.Engine.Dtos
{
    public class Play : Poolable, DeepCopyable
    {
        /// <summary>
        /// -1 marks no card; PlayerId uses the same marker.
        /// </summary>
        public int CardId = -1;
        public int PlayerId = -1;
        /// <summary>
        /// The list object itself never changes; every method alters its contents instead of
        /// replacing it.
        /// </summary>
        public readonly List<int> Targets = new List<int>();
        public PlayType Type;
        public int OrderInTargetLocation;

        public Play()
        {
        }

        public Play(int cardId, int playerId, IEnumerable<int> targetIds)
        {
            CardId = cardId;
            PlayerId = playerId;
            Targets.AddRange(targetIds);
        }

        public Play(int cardId, int playerId, IEnumerable<int> targetIds, int orderInTargetLocation)
        {
            CardId = cardId;
            PlayerId = playerId;
            Targets.AddRange(targetIds);
            OrderInTargetLocation = orderInTargetLocation;
        }

        public bool HasTargets()
        {
            return Targets.Count > 0;
        }
        
        public virtual void HandleReturnToPool(InstanceManager instanceManager)
        {
            Type = PlayType.None;
            CardId = -1;
            PlayerId = -1;
            Targets.Clear();
            OrderInTargetLocation = 0;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            var play = (Play) source;
            Type = play.Type;
            CardId = play.CardId;
            PlayerId = play.PlayerId;
            // Appends rather than replaces, so the destination must start with no targets, as a
            // new Play does.
            Targets.AddRange(play.Targets);
            OrderInTargetLocation = play.OrderInTargetLocation;
        }

        public override string ToString()
        {
            string targetsStr = ConvertTargetsToString();

            return string.Format("PlayerId: {0}, CardId: {1}, OrderInTargetLocation: {2}, Targets: {3}, Type: {4}",
                PlayerId, CardId, OrderInTargetLocation, targetsStr, Type);
        }

        /// <summary>
        /// Joins the ids with commas: [3, 7] gives "3,7," and the trim leaves "3,7"; an empty list
        /// gives an empty string.
        /// </summary>
        private string ConvertTargetsToString()
        {
            string result = "";
            foreach (var t in Targets)
            {
                result += t + ",";
            }

            return result.Trim(',');
        }
        
        /// <summary>
        /// Checks Type, PlayerId, OrderInTargetLocation, target count and then each target in turn;
        /// a null argument gives false.
        /// </summary>
        public bool CompareTo(Play play)
        {
            if (play == null)
            {
                return false;
            }
            
            if (Type != play.Type) { return false; }
            
            if (PlayerId != play.PlayerId) { return false; }
            
            if (OrderInTargetLocation != play.OrderInTargetLocation) { return false; }
            
            if (Targets.Count != play.Targets.Count) { return false; }
            
            if (!HasSameTargets(play)) { return false; }
            
            return true;
        }
        
        /// <summary>
        /// Compares by index, so order matters: [1, 2] and [2, 1] differ. CompareTo has already
        /// made the counts equal, so the other list cannot run out.
        /// </summary>
        private bool HasSameTargets(Play play)
        {
            for (int i = 0; i < Targets.Count; i++)
            {
                if (Targets[i] != play.Targets[i]) { return false; }
            }

            return true;
        }

        public Play Clone()
        {
            Play clone = new Play();
            // Passing null works because DeepCopyFrom never uses the manager.
            clone.DeepCopyFrom(this, null);
            return clone;
        }

        public Play Clone(InstanceManager instances)
        {
            // Takes the copy from the manager's pool, then fills it the same way.
            var clone = instances.Acquire<Play>(true);
            clone.DeepCopyFrom(this, instances);
            return clone;
        }
    }
}
