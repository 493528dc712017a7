/*
 * Looks up a node config by loading a prefab at "Nodes/" plus the id and converting it. Unlike the
 * hero service, nothing is cached.
 */
using System;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using UnityEngine;

namespace BravoNor.Game
{
    public class ScriptableObjectNodeDataService : NodeDataService
    {
        public const string NODE_DATA_PATH = "Nodes/";

        [Inject]
        public ResourceInstantiator ResourceInstantiator { private get; set; }

        public ScriptableObjectNodeDataService()
        {
        }

        public NodeConfig GetNode(string nodeId)
        {
            var path = NODE_DATA_PATH + nodeId;
            var nodeConverter = ResourceInstantiator.LoadPrefab<NodeDataConverter>(path);

            // A null load becomes MissingNodeDataException; for example, id "a1" gives "No node by
            // id: a1".
            if (nodeConverter == null)
            {
                throw new MissingNodeDataException(nodeId);
            }

            return nodeConverter.ToNodeConfig();
        }

    }

    /// <summary>
    /// Message is the fixed prefix followed by the node id as given.
    /// </summary>
    public class MissingNodeDataException : Exception
    {
        public MissingNodeDataException(string nodeId) : base("No node by id: " + nodeId)
        {
        }
    }
}
