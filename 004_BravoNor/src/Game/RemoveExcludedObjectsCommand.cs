/*
 * Destroys every object carrying an ExcludeFromProject component that FindObjectsOfType returns
 * when the command runs, one at a time and at once, logging each object's name.
 */
using BravoNor.Application;
using BravoNor.Common;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Game{

	public class RemoveExcludedObjectsCommand : TimedCommand 
	{
		protected override void OnExecute()
		{
			// The search result is copied into a list first, so destroying objects does not change
			// what is being iterated.
			List<ExcludeFromProject> excludedObjectList = new List<ExcludeFromProject>(GameObject.FindObjectsOfType<ExcludeFromProject>());
			while (excludedObjectList.Count > 0)
			{
				GameObject toBeDestroyed = excludedObjectList[0].gameObject;
				excludedObjectList.RemoveAt(0);
				UnityEngine.Debug.Log("Destroying Excluded Object " + toBeDestroyed.name);
				UnityEngine.Object.DestroyImmediate(toBeDestroyed);
			}
		}
	};
}
