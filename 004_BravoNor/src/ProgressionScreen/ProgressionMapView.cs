/*
 * Holds the attach points for a progression map and builds node views onto them from a single node
 * prefab loaded by path. The prefab is loaded on first use and cached until the view is destroyed.
 * If the load yields null, MissingNodeViewException is thrown with the path.
 */
using System;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.ProgressionScreen
{
    public class ProgressionMapView : View
    {
        private const string PROGRESSION_NODE_PATH = "Prefabs/UI/ProgressionNode";

        public string NameKey;
        
        public List<GameObject> NodeAttachPoints;

        private GameObject NodeTemplate;

        public float NodeCardScale = 0.2f;

        public float NodeHeroScale = 0.35f;

        /// <summary>
        /// attachPoint indexes NodeAttachPoints, so it must be below that list's count. Parenting
        /// keeps the instance's local transform, and SetAsFirstSibling puts it before any existing
        /// children of that attach point.
        /// </summary>
        public ProgressionNodeView CreateNode(int attachPoint, ResourceInstantiator resourceInstantiator)
        {
            GameObject node = InstantiateNode(resourceInstantiator);

            node.transform.SetParent(NodeAttachPoints[attachPoint].transform, false);
            node.transform.SetAsFirstSibling();

            return node.GetComponent<ProgressionNodeView>();
        }

        private GameObject InstantiateNode(ResourceInstantiator resourceInstantiator)
        {
            if (null == NodeTemplate)
            {
                NodeTemplate = resourceInstantiator.LoadResource<GameObject>(PROGRESSION_NODE_PATH);
            }

            if (null == NodeTemplate)
            {
                throw new MissingNodeViewException(PROGRESSION_NODE_PATH);
            }

            return resourceInstantiator.InstantiatePrefabWithoutContextAdd(NodeTemplate);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            NodeTemplate = null;
        }
    }

    public class MissingNodeViewException : Exception
    {
        public MissingNodeViewException(string path) : base("Missing Node Prefab at: " + path )
        {
        }
    }
}
