/*
 * Finds the scene object named GameConfig and returns its TestGameConfig data. It throws if that
 * object is missing or lacks the component.
 */
using BravoNor.Core;
using BravoNor.Engine;
using BravoNor.Multiplayer;
using UnityEngine;

namespace BravoNor.Game
{
	public class TestGameConfigDataProvider
	{
		public virtual TestGameConfigData GetTestGameConfigData()
		{
			GameObject testGameConfig = GameObject.Find("GameConfig");
			return testGameConfig.GetComponent<TestGameConfig>().GameConfig;
		}
	}
}
