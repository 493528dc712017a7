/*
 * Lists picker options in a scroll view and moves the selected option to a separate attach point.
 * OriginalOptionOrder remembers creation order; after each selection the remaining options are
 * rebuilt in that order and the list snaps to the top. Expanding or collapsing only resizes
 * ExpandingContainer and announces the change through one of two signals.
 */
using System;
using BravoNor.Common;
using System.Collections.Generic;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.UI
{
	public class ExpandingPickerView : View
	{
		public ExpandingPickerOptionView OptionTemplate;
		public GameObject SelectedOptionAttachPoint;
		public ScrollRect OptionScroller;

		public RectTransform OptionScrollerContents;

		public RectTransform ExpandingContainer;
		public Vector2 CollapsedDimensions;
		public Vector2 ExpandedDimensions;

		public Signal ExpandedSignal = new Signal();
		public Signal CollapsedSignal = new Signal();

		private bool IsExpanded;

		private readonly List<ExpandingPickerOptionView> OriginalOptionOrder = new List<ExpandingPickerOptionView>();
		private ExpandingPickerOptionView SelectedOption;

		/// <summary>
		/// Each option is a clone of OptionTemplate, whose TapSignal must be non-null here. Options
		/// with a sprite also get an automation id built from the sprite name.
		/// </summary>
		public ExpandingPickerOptionView AddOption(Sprite optionSprite, Action tapCallback)
		{
			ExpandingPickerOptionView optionButton = Instantiate(OptionTemplate);
			optionButton.gameObject.SetActive(true);
			optionButton.SetImage(optionSprite);
			optionButton.TapSignal.AddListener(tapCallback);

			optionButton.transform.SetParent(OptionScrollerContents, false);

			if (optionSprite != null)
			{
				optionButton.gameObject.AddComponent<AutomationFindable>();
				optionButton.gameObject.GetComponent<AutomationFindable>().AutomationId = "HeroPicker_" + optionSprite.name;
			}

			OriginalOptionOrder.Add(optionButton);
			return optionButton;
		}

		public void SetSelectedOption(ExpandingPickerOptionView optionView)
		{
			// If we are moving selectors we need to move the old one back to the scroller
			if (SelectedOption != null)
			{
				SelectedOption.transform.SetParent(OptionScrollerContents, false);
			}

			SelectedOption = optionView;

			// Centering the anchors and pivot, then reparenting with a zero local position, places
			// the option in the middle of the attach point.
			CenterAnchorAndPivots(SelectedOption.GetComponent<RectTransform>());

			SelectedOption.transform.SetParent(SelectedOptionAttachPoint.transform, false);
			SelectedOption.transform.localPosition = new Vector3();
			SelectedOption.transform.localScale = new Vector3(1f, 1f, 1f);
			
			// The new selection has already been moved out of the scroller, so SortOptions can
			// rebuild the list without it.
			SortOptions();
			SnapToTop();
		}

		public void Expand()
		{
			SetExpanded(true);
		}

		public void Collapse()
		{
			SetExpanded(false);
		}

		public void ToggleExpansion()
		{
			SetExpanded(!IsExpanded);
		}

		public bool GetIsExpanded()
		{
			return IsExpanded;
		}

		private void CenterAnchorAndPivots(RectTransform viewRect)
		{
			if (viewRect != null)
			{
				viewRect.anchorMin = new Vector2(0.5f, 0.5f);
				viewRect.anchorMax = new Vector2(0.5f, 0.5f);
				viewRect.pivot = new Vector2(0.5f, 0.5f);
				viewRect.position = Vector3.zero;
			}
		}

		private void SetExpanded(bool expanded)
		{
			IsExpanded = expanded;

			if (expanded)
			{
				ExpandedSignal.Dispatch();
			}
			else
			{
				CollapsedSignal.Dispatch();
			}

			// Signals are dispatched before the size changes, so listeners still see the old size.
			ExpandingContainer.sizeDelta = expanded ? ExpandedDimensions : CollapsedDimensions;
		}

		/// <summary>
		/// DetachChildren empties the scroller, then every option except the selected one is
		/// reparented in creation order with its scale reset. For example, options A, B and C with
		/// B selected end up as A then C.
		/// </summary>
		private void SortOptions()
		{
			// Strip the children off
			OptionScrollerContents.DetachChildren();
			
			// Add back in the original order
			foreach (ExpandingPickerOptionView optionView in OriginalOptionOrder)
			{
				if (optionView != SelectedOption)
				{
					optionView.transform.SetParent(OptionScrollerContents.transform, false);
					optionView.transform.localScale = new Vector3(1f, 1f, 1f);
				}
			}
		}

		private void SnapToTop()
		{
			// A value of 1 is the top of a ScrollRect's vertical range.
			OptionScroller.verticalNormalizedPosition = 1f;
		}
	}
}
