/*
 * Holds a command sequence until the asset bundle cache is ready, polling once per frame in a
 * coroutine and then releasing the retained command.
 */
using BravoNor.Common;
using BravoNor.Application;
using System.Collections;
using UnityEngine;

namespace BravoNor.ContentDelivery
{
	public class WaitForCachingCommand : TimedCommand
	{
        [Inject]
        public AssetBundleCacheInterface CachingInterface { private get; set; }

        [Inject]
        public AsyncScheduler AsyncScheduler { private get; set; }

        protected override void OnExecute()
		{
			Retain();
			AsyncScheduler.ScheduleCoroutine(WaitForCaching());
		}
			
		private IEnumerator WaitForCaching()
		{
			while (!CachingInterface.IsCachingReady)
				yield return null;
			
			Release();
		}
	}
}
