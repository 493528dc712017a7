using UnityEngine;
using UnityEngine.EventSystems;

namespace BravoNor.UI
{
	public class ResizablePanelSplitter : MonoBehaviour, IDragHandler, IPointerDownHandler {

		/**
		 * A panel that contains this ResizablePanelSplitter and also in turn is contained by a
		 * CanvasScaler with "Scale With Screen Size" UI scale mode.
		 *
		 * The purpose of this instance variable is to make sure the behavior of this ResizablePanelSplitter
		 * component is consistent across multiple platforms and devices by ensuring that all measurements
		 * are in local coordinates relative to this panel, instead of in screen coordinates. Local
		 * coordinates are in pixels, while screen coordinates depend on screen DPI and will therefore
		 * vary across devices.
		 */
		public RectTransform ContainingPanel;

		/**
		 * The panel that will get resized as the user drags this ResizablePanelSplitter by the middle 
		 * bar. This panel should be the panel on top, and it should not fill all of the space in its 
		 * container, which will also contain the other panel to be resized. In particular, this panel 
		 * should be anchored to the top and both left and right, so that, when it gets resized by calls
		 * to methods in this script, it grows/shrinks exclusively in the vertical direction.
		 */
		public RectTransform TopPanel;

		/**
		 * The panel that will get resized as the user drags this ResizablePanelSplitter by the middle
		 * bar. This panel should be the panel on bottom, and it should not fill all of the space in 
		 * its container, which will also contain the other panel to be resized. In particular, this panel
		 * should be anchored to the bottom and both left and right, so that, when it gets resized by calls
		 * to methods in this script, it grows/shrinks exclusively in the vertical direction.
		 */
		public RectTransform BottomPanel;

		public int MinTopPanelHeight;
		public int MinBottomPanelHeight;

		/// <summary>
		/// Declared but not read by the code shown here.
		/// </summary>
		public bool WhenContainerIsResizedAlsoResizeTopPanel;

		/**
		 * If true, this game object will ignore the OnPointerDown and OnDrag function calls. This will 
		 * prevent the controls from being dragged.
		 */
		public bool DisableUserInteraction;

		/// <summary>
		/// AutoLerp cannot be stopped by the user; AutoLerpInterruptable lets a pointer press take
		/// over as a manual drag.
		/// </summary>
		private enum SplitterMovementState
		{
			Idle,
			ManualDrag,
			AutoLerp,
			AutoLerpInterruptable
		}

		private SplitterMovementState MovementState = SplitterMovementState.Idle;

		private Vector2 InitialPointerPosition;
		private float InitialTopHeight;
		private float InitialBottomHeight;

		private float LerpStartTime;
		private float LerpEndTime;
		private float LerpStartTopHeight;
		private float LerpTargetTopHeight;

		/// <summary>
		/// Starts at -1 so the first Update always applies the minimum heights.
		/// </summary>
		private float LastFrameTotalHeight = -1;

		private float GetTotalHeight()
		{
			return ContainingPanel.rect.height;
		}

		public void Update()
		{
			if(MovementState == SplitterMovementState.AutoLerp || MovementState == SplitterMovementState.AutoLerpInterruptable)
			{
				float time = Time.realtimeSinceStartup;
				// Clamped to 0..1, so past the end the target height is held; SmoothStep eases
				// both ends.
				float lerpinator = Mathf.Clamp((time - LerpStartTime) / (LerpEndTime - LerpStartTime), 0, 1);
				float fancyLerpinator = Mathf.SmoothStep(0f, 1f, lerpinator);
				float newTopHeight = Mathf.Lerp(LerpStartTopHeight, LerpTargetTopHeight, fancyLerpinator);
				
				SetTopPanelHeight(newTopHeight);

				//There may be non-zero time remaining after a lerp ends; this can be used to display the
				//screen in the end of lerp position for a minimum length of time.

				if(time > LerpEndTime)
				{
					MovementState = SplitterMovementState.Idle;
				}
			}

			// Only a change in container height triggers re-applying the minimum heights, not
			// every frame.
			if(GetTotalHeight() != LastFrameTotalHeight)
			{
				ConstrainPanelsToMinimumHeights();
				LastFrameTotalHeight = GetTotalHeight();
			}
		}

		public float GetTopHeight()
		{
			return TopPanel.sizeDelta.y;
		}

		public float GetBottomHeight()
		{
			float totalHeight = GetTotalHeight();
			float topHeight = TopPanel.sizeDelta.y;
			float splitterHeight = GetSplitterHeight();
			// Bottom height is derived from the total, not read from BottomPanel, so it already
			// excludes the splitter.
			return totalHeight - topHeight - splitterHeight;
		}

		private float GetSplitterHeight()
		{
			return GetComponent<RectTransform>().rect.height;
		}

		private void ConstrainPanelsToMinimumHeights()
		{
			float totalHeight = GetTotalHeight();
			float topHeight = TopPanel.sizeDelta.y;
			float bottomHeight = GetBottomHeight();

			// The top minimum wins when both cannot fit.
			if(topHeight < MinTopPanelHeight)
			{
				topHeight = MinTopPanelHeight;
			}
			else if(bottomHeight < MinBottomPanelHeight)
			{
				// Example: total 1000, splitter 20, bottom minimum 200 gives top 780.
				topHeight = totalHeight - MinBottomPanelHeight - GetSplitterHeight();
			}

			SetTopPanelHeight(topHeight);
		}

		public void LerpTopToSize(float topSize, float time, bool interruptable)
		{
			// Starts from the current height, so a new lerp replaces one already running without a
			// jump.
			LerpStartTopHeight = TopPanel.sizeDelta.y;
			LerpTargetTopHeight = topSize;
			LerpStartTime = Time.realtimeSinceStartup;
			LerpEndTime = LerpStartTime + time;
			MovementState = (interruptable ? SplitterMovementState.AutoLerpInterruptable : SplitterMovementState.AutoLerp);
		}

		public void LerpBottomToSize(float bottomSize, float time, bool interruptable)
		{
			LerpStartTopHeight = TopPanel.sizeDelta.y;
			// Turned into a top height target; example: total 1000, bottom 300, splitter 20 gives
			// top 680.
			LerpTargetTopHeight = GetTotalHeight() - bottomSize - GetSplitterHeight();
			LerpStartTime = Time.realtimeSinceStartup;
			LerpEndTime = LerpStartTime + time;
			MovementState = (interruptable ? SplitterMovementState.AutoLerpInterruptable : SplitterMovementState.AutoLerp);
		}

		public void OnPointerDown(PointerEventData eventData)
		{
			// A press is accepted only when idle or during an interruptable lerp; manual drag and
			// uninterruptable lerps ignore it.
			var movementState = MovementState == SplitterMovementState.AutoLerpInterruptable 
				? SplitterMovementState.AutoLerpInterruptable 
				: SplitterMovementState.Idle;
			
			if(MovementState != movementState || DisableUserInteraction)
			{
				return;
			}

			// Measured in ContainingPanel's local space so drag distance does not depend on screen
			// DPI.
			RectTransformUtility.ScreenPointToLocalPointInRectangle(ContainingPanel, eventData.position, eventData.pressEventCamera, out InitialPointerPosition);

			InitialTopHeight = GetTopHeight();
			InitialBottomHeight = GetBottomHeight();

			MovementState = SplitterMovementState.ManualDrag;
		}

		public void OnDrag(PointerEventData eventData)
		{
			if(MovementState != SplitterMovementState.ManualDrag || DisableUserInteraction)
			{
				return;
			}

			Vector2 pointerPosition;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(ContainingPanel, eventData.position, eventData.pressEventCamera, out pointerPosition);

			Vector2 pointerOffset = pointerPosition - InitialPointerPosition;

			// Local Y grows upward, so dragging up shrinks the top panel and grows the bottom one.
			float newTopHeight = InitialTopHeight - pointerOffset.y;
			float newBottomHeight = InitialBottomHeight + pointerOffset.y;

			// Top minimum is checked first and wins if the container is too small for both.
			if(newTopHeight < MinTopPanelHeight)
			{
				newTopHeight = MinTopPanelHeight;
			}
			else if(newBottomHeight < MinBottomPanelHeight)
			{
				newBottomHeight = MinBottomPanelHeight;
				newTopHeight = GetTotalHeight() - newBottomHeight - GetSplitterHeight();
			}
			
			SetTopPanelHeight(newTopHeight);
		}

		private void SetTopPanelHeight(float newTopHeight)
		{
			// The top panel is anchored at the top and the bottom panel at the bottom, so changing
			// sizeDelta.y grows each toward the splitter.
			TopPanel.sizeDelta = new Vector2(TopPanel.sizeDelta.x, newTopHeight);
			// Subtracts the top height and the splitter height, so the bottom panel fills the
			// space below the splitter.
			float newBottomHeight = GetTotalHeight() - newTopHeight - GetSplitterHeight();
			BottomPanel.sizeDelta = new Vector2(BottomPanel.sizeDelta.x, newBottomHeight);
		}
	}
}
