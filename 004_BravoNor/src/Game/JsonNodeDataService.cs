/*
 * Loads node configurations by id from the nodes asset folder and rethrows a missing asset as
 * MissingNodeDataException naming the node id.
 */
namespace BravoNor.Game
{
    using BravoNor.Core.Data;
    using BravoNor.Core.Services;

    public class JsonNodeDataService : JsonDataService<NodeConfig>, NodeDataService
    {   
        public NodeConfig GetNode(string nodeId)
        {
            try
            {
                return GetData(nodeId);
            }
            catch (MissingJsonException e)
            {
                throw new MissingNodeDataException(nodeId);
            }
        }

        protected override string GetRelativePath()
        {
            return "DataAssets/Nodes/";
        }
    }
}
