/*
 * PvP match settings: this player's parameters, the opponent's selection data and a node id.
 * Equality covers all three values.
 */
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;

namespace BravoNor.Engine.Dtos
{
    public class NodeDefault
    {
        public const string DefaultNodeId = "PVP_Node";
    }

    public class PvpConfig
    {
        public PlayerParameters PlayerParameters { get; set; }
        public PlayerSelectionData OpponentSelectionData { get; set; }
        public string NodeId { get;set;}
        
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            PvpConfig p = obj as PvpConfig;
            if ((object)p == null)
            {
                return false;
            }
            // Hands off to the typed overload below.
            return Equals(p);
        }

        public bool Equals(PvpConfig p)
        {
            if ((object)p == null)
            {
                return false;
            }
            // PlayerParameters and OpponentSelectionData are compared with their own Equals, and
            // NodeId is compared by text.
            return PlayerParameters.Equals(p.PlayerParameters) && OpponentSelectionData.Equals(p.OpponentSelectionData) && NodeId == p.NodeId;
        }

        public override int GetHashCode()
        {
            // Built from PlayerParameters alone.
            return PlayerParameters.GetHashCode();
        }
    }
}
