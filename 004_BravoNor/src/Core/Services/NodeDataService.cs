using BravoNor.Core.Data;

namespace BravoNor.Core.Services
{
    public interface NodeDataService
    {
        /// <summary>
        /// Behaviour for an unknown node id is up to each implementation.
        /// </summary>
        NodeConfig GetNode(string nodeId);
    }
}
