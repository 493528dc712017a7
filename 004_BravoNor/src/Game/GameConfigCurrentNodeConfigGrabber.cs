/*
 * Looks up the node config for the game config's current progression node id. A null or empty id
 * yields null. Any other id goes to the node data service; ConfigurableNodeDataService, for one,
 * throws for an unknown id.
 */
using BravoNor.Core.Data;
using BravoNor.Core.Services;

namespace BravoNor.Game
{
  public class GameConfigCurrentNodeConfigGrabber : CurrentNodeConfigGrabber
  {
    private readonly NodeDataService NodeDataService;
    private readonly GameConfig GameConfig;

    [Construct]
    public GameConfigCurrentNodeConfigGrabber(NodeDataService nodeDataService,GameConfig gameConfig)
    {
      NodeDataService = nodeDataService;
      GameConfig = gameConfig;
    }

    public NodeConfig GrabCurrentConfig()
    {
	  string nodeId = GameConfig.ProgressionNode.NodeId;
	  return string.IsNullOrEmpty(nodeId) ? null : NodeDataService.GetNode(nodeId);
    }
  }
}
