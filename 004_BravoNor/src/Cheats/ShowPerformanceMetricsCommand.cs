/*
 * Instantiates the performance metrics prefab under the ApplicationRoot object and hands the
 * injected run type to its view.
 */
using BravoNor.Application;
using UnityEngine;

namespace BravoNor.Cheats
{
	public class ShowPerformanceMetricsCommand : HeroesCommand
	{
		[Inject]
		public ResourceInstantiator ResInstantiator { private get; set;}

		[Inject]
		public PerformanceRunType RunType { private get; set; }

		public ShowPerformanceMetricsCommand()
		{
		}

		public override void Execute()
		{
			GameObject root = GameObject.Find("ApplicationRoot");
			GameObject guiGroup = ResInstantiator.InstantiatePrefabWithoutContextAdd("Prefabs/UI/Cheats/PerformanceMetrics", root);
			CheatsPerformanceMetricsView view = guiGroup.GetComponent<CheatsPerformanceMetricsView>();
			// If the prefab lacks the view component, the object stays instantiated with no run
			// type set.
			if (null != view)
			{
				view.RunType = RunType;
			}
		}
	}
}
