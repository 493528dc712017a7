/*
 * In-memory node config store: SetNode adds a config under its id or replaces the one already
 * there. GetNode returns the config, or throws MissingNodeDataException when the id is absent or
 * the stored config is null.
 */
using System.Collections.Generic;

using BravoNor.Core.Data;
using BravoNor.Core.Services;

namespace BravoNor.Game
{
  public class ConfigurableNodeDataService : NodeDataService
  {
    private readonly Dictionary<string, NodeConfig> Nodes = new Dictionary<string, NodeConfig>();

	public void SetNode(string nodeId, NodeConfig nodeConfig)
    {
      Nodes[nodeId] = nodeConfig;
    }

    public NodeConfig GetNode(string nodeId)
    {
      NodeConfig returnValue;
      Nodes.TryGetValue(nodeId, out returnValue);

      if (returnValue == null) throw new MissingNodeDataException(nodeId);

      return returnValue;
    }
  }
}
