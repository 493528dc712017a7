/*
 * A scene view that holds the test-game settings so TestGameConfigDataProvider can find them on a
 * named object.
 */
using BravoNor.Common;
using BravoNor.Core;
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;
using BravoNor.Engine.Utilities;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.Game
{
	public class TestGameConfig: View
	{
		public TestGameConfigData GameConfig;
	}
}
