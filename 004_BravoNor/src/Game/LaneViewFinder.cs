/*
 * Finds every LaneViewComponent in the scene and returns them in a pooled list acquired from the
 * injected InstanceManager.
 */
using BravoNor.Engine;
using strange.extensions.context.api;
using UnityEngine;

namespace BravoNor.Game
{
	public class LaneViewFinder
	{
		[Inject]
		public InstanceManager Instances { private get; set; }

		public virtual PoolableList<LaneView> FindLaneViews()
		{
			var views = GameObject.FindObjectsOfType<LaneViewComponent>();

			var localLaneViews = Instances.Acquire<PoolableList<LaneView>>(true);
			localLaneViews.AddRange(views);
			return localLaneViews;
		}
	}
}
