/*
 * Hosts a vertically scrolling list of card groups, headers and spacer gutters, lays them out on
 * demand, and tells each child which slice of it is on screen. Adding children only marks the
 * panel dirty. LateUpdate then runs one layout pass, reorders siblings for drawing and refreshes
 * visibility, so many additions in one frame cost a single layout. Scroll movement likewise only
 * sets a flag that LateUpdate consumes. FocusOnChildElement turns a child's bounds into downward
 * distances from the content top, then tweens the ScrollRect's normalized position until the
 * buffered child is inside the viewport.
 */
using System.Collections.Generic;
using BravoNor.Utilities;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace BravoNor.UI
{
	public class CardCollectionPanelView : MonoBehaviour
	{
		// References
		public GameObject ContentPanel;
		public VerticalLayoutGroup ContentVerticalLayoutGroup;
		public ContentSizeFitter ContentSizeFitter;
		public ScrollRect ScrollRect;
		public RectTransform Viewport;
		public CanvasGroup CanvasGroup;

		// Params
		public int GutterHeight;
		public LeanTweenType FocusTweenType;
		public float FocusTweenTime;

		// Implementation details
		private bool NeedLayout;
		/// <summary>
		/// Set by scroll movement and after each layout, and cleared once UpdateChildVisibility has
		/// run in LateUpdate, so many scroll events in one frame cause one visibility pass.
		/// </summary>
		private bool NeedChildVisibilityUpdate;
		/// <summary>
		/// The focus tween in progress, or null; a new focus cancels it first so only one tween
		/// drives the scroller.
		/// </summary>
		private LTDescr ActiveTween;
		/// <summary>
		/// Downward distance from the content top to the viewport edge (top or bottom, per
		/// TrackToTop) when the tween started.
		/// </summary>
		private float StartingVisiblePoint;
		/// <summary>
		/// Kept as a distance, not a normalized position, so each tween frame re-derives the
		/// position from the current content height.
		/// </summary>
		private float TweenToFocusOnPoint;
		private bool TrackToTop;
		/// <summary>
		/// Children in top-to-bottom layout order; AddChild keeps the gutter added in Awake as the
		/// last entry.
		/// </summary>
		private readonly List<GameObject> Children = new List<GameObject>();
		/// <summary>
		/// Extra distance above and below the viewport that still counts as visible in
		/// UpdateChildVisibility.
		/// </summary>
		public float ChildVisibilityBuffer;

		// Types
		public enum ScrollDir
		{
			None = 0,
			Up = 1,
			Down = 2
		}

		// Signals
		public Signal OnUserScrolledPanel = new Signal();
		public Signal OnFocusScrollStarted = new Signal();
		public Signal OnVisibilityUpdated = new Signal();
		public Signal OnUserTappedOutsidePanel = new Signal();

		public void Awake()
		{
			// The gutter is added before any other child, so AddChild's insert-before-last keeps
			// it at the bottom.
			AddBottomGutter(GutterHeight);

			ScrollRect.onValueChanged.AddListener(HandleScrollRectMoved);

			// The catcher is added at runtime to the ScrollRect's object, and its scroll-begin and
			// tap events are re-dispatched as this view's signals.
			var scrollCatcher = ScrollRect.gameObject.AddComponent<ScrollerInteractionCatcher>();
			scrollCatcher.OnScrollBegin.AddListener(HandleUserStartedScrolling);
			scrollCatcher.OnTapped.AddListener(HandleUserTappedOutsidePanel);
		}

		private void HandleScrollRectMoved(Vector2 arg0)
		{
			NeedChildVisibilityUpdate = true;
		}

		private void HandleUserStartedScrolling(PointerEventData obj)
		{
			OnUserScrolledPanel.Dispatch();
		}

		private void HandleUserTappedOutsidePanel(PointerEventData obj)
		{
			OnUserTappedOutsidePanel.Dispatch();
		}

		public void OnDestroy()
		{
			// Stops the tween from calling UpdateScrollerTween after this object is gone.
			EndScrollerTween();
		}

		public void SetInteractionEnabled(bool isEnabled)
		{
			CanvasGroup.interactable = isEnabled;
			ScrollRect.enabled = isEnabled;
		}

		private void AddBottomGutter(int gutterHeight)
		{
			AddEmptySpace(gutterHeight);
		}

		/// <summary>
		/// The group is parented at once but only placed by the next LateUpdate layout pass.
		/// </summary>
		public CardGroupView AddCardGroup(CollectionCardFrameViewPool cardPool, int columns, int columnSpacing, int rowSpacing)
		{
			CardGroupView newCardGroup = CardGroupView.CreateCardGroupView(this, cardPool, columns, columnSpacing, rowSpacing, false);
			newCardGroup.transform.SetParent(ContentPanel.transform, false);
			AddChild(newCardGroup.gameObject);
			return newCardGroup;
		}

		public void AddHeader(GameObject headerObject)
		{
			headerObject.transform.SetParent(ContentPanel.transform, false);
			AddChild(headerObject);
		}

		private void AddChild(GameObject newChild)
		{
			// Inserts just before the last entry: with [gutter], adding a header gives [header,
			// gutter], then a group gives [header, group, gutter]. The very first call (Count 0)
			// inserts at index 0.
			Children.Insert(System.Math.Max(0, Children.Count - 1), newChild);
			NeedLayout = true;
		}

		public void AddEmptySpace(int height)
		{
			// Top-anchored, full-width spacer whose LayoutElement minHeight gives the vertical
			// layout group its height.
			var newGutterObject = new GameObject("Gutter");
			var newRectTransform = newGutterObject.AddComponent<RectTransform>();
			newRectTransform.anchorMin = new Vector2(0, 1);
			newRectTransform.anchorMax = new Vector2(1, 1);
			newRectTransform.pivot = new Vector2(.5f, 1f);
			newRectTransform.SetParent(ContentPanel.transform, false);

			var layoutElement = newGutterObject.AddComponent<LayoutElement>();
			layoutElement.minHeight = height;

			AddChild(newGutterObject);
		}

		public void ForceLayout()
		{
			NeedLayout = true;
		}

		/// <summary>
		/// Compares the current normalized position with the range that shows the buffered child.
		/// Example: content 1000 and viewport 400 give range 600; upperBound 100 needs at least 1 -
		/// 100/600 = 0.833, so position 0.5 returns Down, while position 1 returns None if the
		/// bottom also fits.
		/// </summary>
		public ScrollDir NeedsToScrollToFocusOnChildElement(RectTransform child, float topBuffer, float bottomBuffer)
		{
			// Calculate scroll range to see whole object, including buffer
			var childRelativeBounds = UIUtilities.CalculateRelativeRectTransformBoundsIgnoreChildren(ContentPanel.GetComponent<RectTransform>(), child);
			// Negating y turns content-space edges into downward distances from the content top,
			// the units the scroll helpers use; the buffers widen the span.
			var upperBound = -childRelativeBounds.max.y - topBuffer;
			var lowerBound = -childRelativeBounds.min.y + bottomBuffer;

			// Get range of scroller position to satisfy that range
			var minScrollerPosition = GetMinimumScrollerVerticalNormalizedPositionToSeePoint(upperBound);
			var maxScrollerPosition = GetMaximumScrollerVerticalNormalizedPositionToSeePoint(lowerBound);

			// Move scroller to within that range, either up or down.
			if (ScrollRect.verticalNormalizedPosition < minScrollerPosition)
			{
				return ScrollDir.Down;
			}
			else if (ScrollRect.verticalNormalizedPosition > maxScrollerPosition)
			{
				// Only reached when the top already fits, so Down wins if both edges are out of
				// view.
				return ScrollDir.Up;
			}

			return ScrollDir.None;
		}

		public void FocusOnChildElement(RectTransform child, float topBuffer, float bottomBuffer)
		{
			// With content no taller than the viewport the scroll range is zero or negative, and
			// the helpers below divide by it.
			var needsToScroll = ContentPanel.GetComponent<RectTransform>().rect.height > Viewport.rect.height;
			if (!needsToScroll)
			{
				return;
			}

			// Calculate scroll range to see whole object, including buffer
			var childRelativeBounds = UIUtilities.CalculateRelativeRectTransformBoundsIgnoreChildren(ContentPanel.GetComponent<RectTransform>(), child);
			var upperBound = -childRelativeBounds.max.y - topBuffer;
			var lowerBound = -childRelativeBounds.min.y + bottomBuffer;

			// Down aligns the buffered top with the viewport top; Up aligns the buffered bottom
			// with the viewport bottom.
			var scrollDir = NeedsToScrollToFocusOnChildElement(child, topBuffer, bottomBuffer);
			if (scrollDir == ScrollDir.Down)
			{
				StartScrollerTween(true, upperBound);
			}
			else if (scrollDir == ScrollDir.Up)
			{
				StartScrollerTween(false, lowerBound);
			}
		}

		private void StartScrollerTween(bool trackToTop, float tweenToTarget)
		{
			EndScrollerTween();

			TrackToTop = trackToTop;
			TweenToFocusOnPoint = tweenToTarget;
			// The start point is taken from the same viewport edge as the target, so both ends go
			// through the same conversion in UpdateScrollerTween.
			StartingVisiblePoint = TrackToTop ? GetCurrentHighestVisiblePoint() : GetCurrentLowestVisiblePoint();

			// Tweens 0 to 1 over FocusTweenTime with FocusTweenType easing; completion clears
			// ActiveTween.
			ActiveTween = TweenFactory.GetInstance().Value(gameObject, UpdateScrollerTween, 0, 1, FocusTweenTime);
			ActiveTween.tweenType = FocusTweenType;
			ActiveTween.onComplete = EndScrollerTween;

			OnFocusScrollStarted.Dispatch();
		}

		private void UpdateScrollerTween(float tweenAmount)
		{
			// Both ends are re-converted every frame. Example: start 0.5, target 0.833,
			// tweenAmount 0.4 gives 0.633. The clamp keeps targets past either end of the list
			// inside 0..1.
			var tweenTo = TrackToTop ? GetMinimumScrollerVerticalNormalizedPositionToSeePoint(TweenToFocusOnPoint) : GetMaximumScrollerVerticalNormalizedPositionToSeePoint(TweenToFocusOnPoint);
			var startAt = TrackToTop ? GetMinimumScrollerVerticalNormalizedPositionToSeePoint(StartingVisiblePoint) : GetMaximumScrollerVerticalNormalizedPositionToSeePoint(StartingVisiblePoint);

			var interpolated = startAt + ((tweenTo - startAt) * tweenAmount);
			ScrollRect.verticalNormalizedPosition = Mathf.Clamp(interpolated, 0, 1);
		}

		private void EndScrollerTween()
		{
			if (ActiveTween != null)
			{
				ActiveTween.cancel();
				ActiveTween = null;
			}
		}

		/// <summary>
		/// Position 1 is the top of the list: range 600 at position 0.25 gives 450.
		/// </summary>
		private float GetCurrentHighestVisiblePoint()
		{
			var scrollRange = GetScrollRange();
			return scrollRange * (1 - ScrollRect.verticalNormalizedPosition);
		}

		private float GetCurrentLowestVisiblePoint()
		{
			var height = Viewport.rect.height;
			return GetCurrentHighestVisiblePoint() + height;
		}

		/// <summary>
		/// Inverse of GetCurrentHighestVisiblePoint: the position that puts y at the viewport top;
		/// lower positions leave y above the view.
		/// </summary>
		private float GetMinimumScrollerVerticalNormalizedPositionToSeePoint(float y)
		{
			var upperBound = y;
			var upperPercentage = upperBound / GetScrollRange();
			return 1 - upperPercentage;
		}

		/// <summary>
		/// Subtracts the viewport height first: y 700, viewport 400, range 600 gives 1 - 300/600 =
		/// 0.5; higher positions leave y below the view.
		/// </summary>
		private float GetMaximumScrollerVerticalNormalizedPositionToSeePoint(float y)
		{
			var paneHeight = Viewport.rect.height;
			var lowerBound = y - paneHeight;
			var lowerPercentage = lowerBound / GetScrollRange();
			return 1 - lowerPercentage;
		}

		private float GetScrollRange()
		{
			var paneHeight = Viewport.rect.height;
			var contentsHeight = ((RectTransform)ContentPanel.transform).rect.height;
			var scrollRange = contentsHeight - paneHeight;
			return scrollRange;
		}

		/// <summary>
		/// Runs after the frame's Add calls, so a batch of additions costs one layout.
		/// </summary>
		private void LateUpdate()
		{
			if (NeedLayout)
			{
				// Card groups settle their own size first so the panel layout reads current
				// heights.
				for (int i = 0; i < Children.Count; i++)
				{
					var child = Children[i];
					var cardGroup = child.GetComponent<CardGroupView>();
					if (cardGroup != null)
					{
						cardGroup.ForceLayoutUpdate();
					}
				}

				// Layout components are enabled only for this pass; ForceUpdateCanvases makes them
				// place children from a sibling order that matches Children.
				ContentSizeFitter.enabled = true;
				ContentVerticalLayoutGroup.enabled = true;

				AttachChildrenInLayoutOrder();
				Canvas.ForceUpdateCanvases();
				// Reversing siblings makes earlier children draw over later ones; disabling the
				// layout group next keeps this reorder from moving anything.
				AttachChildrenInRenderOrder();

				ContentVerticalLayoutGroup.enabled = false;
				ContentSizeFitter.enabled = false;

				NeedLayout = false;
				// New heights change every child's offset, so visibility is recomputed in the same
				// frame.
				NeedChildVisibilityUpdate = true;
			}

			if (NeedChildVisibilityUpdate)
			{
				UpdateChildVisibility();
				NeedChildVisibilityUpdate = false;
			}
		}

		/// <summary>
		/// Walks Children top to bottom, adding each child's height plus layout spacing to an
		/// offset, and gives each VerticalVisibilityHandler the buffered viewport window measured
		/// from that child's own top.
		/// </summary>
		private void UpdateChildVisibility()
		{
			var visibleHeight = Viewport.rect.height + (ChildVisibilityBuffer * 2);
			var scrollRange = GetScrollRange();
			var currentScrollerTopPosition = (1 - ScrollRect.verticalNormalizedPosition) * scrollRange;
			// This is the window's top, ChildVisibilityBuffer above the viewport. Example:
			// viewport 400, buffer 50, viewport top 300 gives the first child 250..750; a 200-high
			// first child with spacing 10 shifts the second child's window to 40..540.
			var currentScrollerBottomPosition = currentScrollerTopPosition - ChildVisibilityBuffer;

			var offset = 0.0f;

			for (int i = 0; i < Children.Count; i++)
			{
				var child = Children[i];

				var observedTop = currentScrollerBottomPosition - offset;
				var observedBottom = currentScrollerBottomPosition + visibleHeight - offset;

				var height = ((RectTransform)child.transform).rect.height;
				offset += height + ContentVerticalLayoutGroup.spacing;

				var visibilityUpdatingChild = child.GetComponent<VerticalVisibilityHandler>();
				if (visibilityUpdatingChild != null)
				{
					visibilityUpdatingChild.OnVisibilityChanged(observedTop, observedBottom);
					// Every child releases in this loop before any child acquires in the next one.
					visibilityUpdatingChild.RelinquishInvisibleObjects();
				}
			}

			// Do two passes to ensure anything that might need to be declared, gets declared first
			for (int i = 0; i < Children.Count; i++)
			{
				var child = Children[i];
				var visibilityUpdatingChild = child.GetComponent<VerticalVisibilityHandler>();
				if (visibilityUpdatingChild != null)
				{
					visibilityUpdatingChild.AcquireVisibleObjects();
				}
			}

			OnVisibilityUpdated.Dispatch();
		}

		private void AttachChildrenInLayoutOrder()
		{
			for (int i = 0; i < Children.Count; i++)
			{
				var child = Children[i];
				// Puts siblings in Children order, which the vertical layout group uses for
				// top-to-bottom placement.
				child.transform.SetAsLastSibling();
			}
		}

		private void AttachChildrenInRenderOrder()
		{
			// Walking backwards leaves Children[0] as the last sibling, which Unity UI draws on
			// top.
			for (int i = Children.Count - 1; i >= 0; i--)
			{
				var child = Children[i];
				child.transform.SetAsLastSibling();
			}
		}
	}
}
