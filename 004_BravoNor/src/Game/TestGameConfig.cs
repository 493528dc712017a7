using BravoNor.Common;
using BravoNor.Core;
using BravoNor.Core.Controller.Commands;
using BravoNor.Core.Controller.States;
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Core.Schema;
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;
using BravoNor.Engine.Utilities;
using BravoNor.NodeModel;
using BravoNor.NodeModel.Events;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// Scene component exposing TestGameConfigData so the provider can find it by object name.
	/// </summary>
	public class TestGameConfig: View
	{
		public TestGameConfigData GameConfig;
	}
}
