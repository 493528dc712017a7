/*
 * Removes the performance overlay by finding its instantiated clone by name and destroying it
 * through the lifecycle manager. If no such active object exists, it does nothing.
 */
using BravoNor.Application;
using UnityEngine;

namespace BravoNor.Cheats
{
    public class HidePerformanceMetricsCommand : HeroesCommand
    {
        [Inject]
        public ObjectLifecycleManager ObjectLifeManager { private get; set; }

        public override void Execute()
        {
            GameObject performanceMetricsGo = GameObject.Find("PerformanceMetrics(Clone)");

            if (null != performanceMetricsGo)
            {
                ObjectLifeManager.Destroy(performanceMetricsGo);
            }
        }
    }
}
