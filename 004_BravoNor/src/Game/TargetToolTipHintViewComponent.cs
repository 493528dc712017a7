/*
 * Holds a reference to a card tooltip component and has no behavior of its own, so callers reach
 * the tooltip through ToolTip.
 */
using BravoNor.Core;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;
using strange.extensions.mediation.impl;
using BravoNor.Progression;
using UnityEngine;

namespace BravoNor.Game {
	public class TargetToolTipHintViewComponent: View
	{
		public CardToolTipViewComponent ToolTip;
	}
}
