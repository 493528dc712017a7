/*
 * Immutable identity of a node within a progression, with value equality. Equals and GetHashCode
 * use NodeId, NodeIndex, ProgressionName and ProgressionId. IsBossNode is left out of both, so two
 * nodes that differ only in the boss flag are equal and hash the same.
 */
using System;

namespace BravoNor.Progression
{
    public class ProgressionNode : IEquatable<ProgressionNode>
    {
        /// <summary>
        /// NullObject uses empty strings and -1 indices to stand for no node. It is compared by
        /// value, so any node built with those same values equals it.
        /// </summary>
        public static readonly ProgressionNode NullObject = new ProgressionNode(string.Empty, -1, string.Empty, -1);

        public readonly string NodeId;

        public readonly int NodeIndex;

        public readonly string ProgressionName;

        public readonly int ProgressionId;

        public readonly bool IsBossNode;

        public ProgressionNode(string progressionName, int progressionId, string nodeId, int nodeIndex, bool isBossNode = false)
        {
            ProgressionName = progressionName;
            ProgressionId = progressionId;
            NodeId = nodeId;
            NodeIndex = nodeIndex;
            IsBossNode = isBossNode;
        }

        public bool Equals(ProgressionNode other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The static string.Equals accepts null on either side, so null ids or names compare
            // without throwing.
            return string.Equals(NodeId, other.NodeId) && NodeIndex == other.NodeIndex && string.Equals(ProgressionName, other.ProgressionName) &&
                   ProgressionId == other.ProgressionId;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The exact runtime type must match, so through this overload an instance of a
            // subclass never equals a plain ProgressionNode.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ProgressionNode) obj);
        }

        public override int GetHashCode()
        {
            // The multiply-and-xor steps wrap on overflow instead of throwing in checked builds.
            // For example, a null NodeId, NodeIndex 2, a null ProgressionName and ProgressionId 5
            // give 0, then 2, then 794, then 315218 ^ 5 = 315223.
            unchecked
            {
                int hashCode = (NodeId != null ? NodeId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ NodeIndex;
                hashCode = (hashCode * 397) ^ (ProgressionName != null ? ProgressionName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ ProgressionId;
                return hashCode;
            }
        }
    }
}
