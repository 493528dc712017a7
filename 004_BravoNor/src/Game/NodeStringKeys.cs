/*
 * Builds localization keys for a node from its id: every key starts with "Node_<id>:", so node
 * "A1" has "Node_A1:Name", "Node_A1:Description", and event keys such as "Node_A1:7" for event id
 * "7".
 */
namespace BravoNor.Game
{
    public class NodeStringKeys
    {
        public static string GetNodeBaseKey(string nodeId)
        {
            return string.Format("Node_{0}:", nodeId);
        }

        public static string GetNodeNameKey(string nodeId)
        {
            return GetNodeBaseKey(nodeId) + "Name";
        }

        public static string GetNodeDescriptionKey(string nodeId)
        {
            return GetNodeBaseKey(nodeId) + "Description";
        }
        
        public static string GetNodeBaseEventKey(string nodeId, string eventId)
        {
            return GetNodeBaseKey(nodeId) + eventId;
        }
    }
}
