/*
 * Debug menu node for setting linear quest progress to any value from 0 to a maximum given at
 * construction. It supports two renderers: child Notifier nodes, one per value, for the UGUI menu,
 * and a scrolling button column drawn with IMGUI in DrawControls. Both routes dispatch the chosen
 * value on SetProgressionSignal.
 */
namespace BravoNor.Utilities
{
	using UnityEngine;
	using strange.extensions.signal.impl;

	public class QuestProgressionDebugEntryNode : DebugEntryNode
	{
		private readonly int ProgressionMax;

		private Vector2 ControlsScrollPos;

		private readonly GUIStyle ButtonStyle = new GUIStyle("button");
		private readonly GUIStyle VerticalScrollbarStyle = new GUIStyle("verticalScrollbar"); // Name of background texture used by Unity's default GUI skin.
		private readonly GUIStyle HorizontalScrollbarStyle = new GUIStyle("horizontalScrollbar"); // Name of background texture used by Unity's default GUI skin.
		private const float VERT_SCROLLBAR_WIDTH = 30f;
		/// <summary>
		/// The extra column width needed once the vertical scrollbar is forced to 30 pixels. If the
		/// skin's scrollbar were 15 wide, the column would grow by 15.
		/// </summary>
		private readonly float ColumnAdjustmentForOverrideScrollbarWidth;

		public Signal<int> SetProgressionSignal = new Signal<int>();

		public QuestProgressionDebugEntryNode(int progressionMax)
		{
			// Read before DrawControls overwrites fixedWidth, so it captures the skin's original
			// scrollbar width.
			this.ColumnAdjustmentForOverrideScrollbarWidth = VERT_SCROLLBAR_WIDTH - this.VerticalScrollbarStyle.fixedWidth;
			this.ProgressionMax = progressionMax;
			this.AddChildrenForUguiMenuRenderer ();
		}

		/// <summary>
		/// For our Strange UGUI debug menu that renders actual child elements instead of its own controls
		/// </summary>
		private void AddChildrenForUguiMenuRenderer()
		{
			// Inclusive bound: a maximum of 23 makes 24 children, named "0" through "23".
			for(var i = 0; i <= this.ProgressionMax; i++)
			{
				// Copied into a local because the closure would otherwise share the single loop
				// variable and dispatch its final value.
				var progress = i;
				var node = new NotifierDebugEntryNode()
				{
					Depth = this.Depth + 1,
					Parent = this,
					Name = progress.ToString()
				};

				node.Clicked.AddListener(() => 
					this.SetProgressionSignal.Dispatch(progress)
				);
				
				this.Children.Add(node);
			}
		}
		
		/// <summary>
		/// Returns true on the frame the button is clicked.
		/// </summary>
		public override bool Draw(bool active)
		{
			return GUILayout.Button(FormattedName(active), GUILayout.Height(LegacyGuiDebugRendererConstants.MinButtonHeight));
		}

		public override void DrawControls()
		{
			// Applied on every draw so the scrollbar width matches the adjustment computed in the
			// constructor.
			VerticalScrollbarStyle.fixedWidth = VERT_SCROLLBAR_WIDTH;
			ControlsScrollPos = GUILayout.BeginScrollView(ControlsScrollPos, HorizontalScrollbarStyle, VerticalScrollbarStyle, GUILayout.Width(LegacyGuiDebugRendererConstants.ColumnWidth + ColumnAdjustmentForOverrideScrollbarWidth), GUILayout.Height(LegacyGuiDebugRendererConstants.ColumnHeight));
			var buttonWidth = GUILayout.Width(LegacyGuiDebugRendererConstants.ButtonWidth);
			var minButtonHeight = GUILayout.Height(LegacyGuiDebugRendererConstants.MinButtonHeight);

			ButtonStyle.wordWrap = true;
			// Uses the same inclusive range as the child nodes, and dispatches the clicked value
			// immediately.
			for(var i = 0; i <= this.ProgressionMax; i++)
			{
			    if (GUILayout.Button(i.ToString(), ButtonStyle, buttonWidth, minButtonHeight))
			    {
			        SetProgressionSignal.Dispatch(i);
			    }
			}
			
			GUILayout.EndScrollView();
		}
	}
}
