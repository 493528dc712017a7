/*
 * Builds a horizontal row of progression node views with a connector stretched beneath them. The
 * mediator calls CreateNodeView once per node and then LayoutChildren, which sizes the connector
 * and spaces the nodes evenly around the local origin. LayoutChildren must come after every node
 * is created, because both layouts depend on the node count.
 */
using BravoNor.UI;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using BravoNor.Common;
using BravoNor.ProgressionScreen;

using UnityEngine;

namespace BravoNor.GameOver
{
	public class PostGameProgressView : View
	{
        public string NodePrefab;
        public float SpaceBetweenNodes;
        public GameObject Connector;

	    private readonly List<GameObject> NodeViews = new List<GameObject>();

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public ProgressionNodeView CreateNodeView(ResourceInstantiator resourceInstantiator)
        {
            // Each node is put on this view's layer and given unit scale, so it renders and sizes
            // like its parent. It is then tracked for layout; the list is never cleared.
            var nodeView = resourceInstantiator.InstantiatePrefab<ProgressionNodeView>(NodePrefab, gameObject);
            UIUtilities.SetLayerRecursively(nodeView.gameObject, gameObject.layer);
            nodeView.transform.localScale = Vector3.one;
            NodeViews.Add(nodeView.gameObject);
            return nodeView;
        }

        public void LayoutChildren()
        {
            LayoutConnector();
            LayoutNodeViews();
        }

	    private float GetTotalWidth()
	    {
            // The width spans from the first node centre to the last. For example, 4 nodes at
            // spacing 2 give 6, and a single node gives 0.
            var width = (NodeViews.Count - 1) * SpaceBetweenNodes;
            return width;
        }

        private void LayoutNodeViews()
	    {
	        // Starting at minus half the width centres the row. For the 4-node example, the nodes
	        // go at x = -3, -1, 1 and 3, and only x is changed.
	        float leftEdge = GetTotalWidth() * -0.5f;
	        for (int index = 0; index < NodeViews.Count; ++index)
	        {
                LayoutNodeView(index, leftEdge);
	        }
	    }

	    private void LayoutNodeView(int index, float leftEdge)
	    {
	        var nodeObject = NodeViews[index];
	        var position = nodeObject.transform.localPosition;
	        position.x = leftEdge + (index * SpaceBetweenNodes);
            nodeObject.transform.localPosition = position;
        }

        private void LayoutConnector()
        {
            var connectorSpriteRenderer = Connector.GetComponent<SpriteRenderer>();
            // A connector without a SpriteRenderer or sprite is left unscaled, though the nodes
            // are still laid out.
            if (null == connectorSpriteRenderer || connectorSpriteRenderer.sprite == null)
            {
                return;
            }
            var connectorScale = Connector.gameObject.transform.localScale;
            Bounds spriteBounds = connectorSpriteRenderer.sprite.bounds;
            // The scale is the row width divided by the sprite's native width. For example, width
            // 6 with a 2-unit sprite gives scale.x 3, and a single node gives 0, collapsing the
            // connector.
            connectorScale.x = GetTotalWidth() / (spriteBounds.max.x - spriteBounds.min.x);
            Connector.gameObject.transform.localScale = connectorScale;
        }
	}
}
