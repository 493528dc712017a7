/*
 * Tracks where a dragged point sits over one lane and its two highlight spots, and dispatches a
 * signal on each change. Update takes the drag position, tests the lane's own overlap first, then
 * the back spot, then the front spot from the current highlight provider, and hands the result to
 * ChangeState, which fires the old state's exit signal before the new state's entry signal.
 * SetHighlightProvider must be called before Update reaches the spot checks, since the provider is
 * used without a null check.
 */
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Game
{
	public class LaneHoverStateMachine
	{
		public readonly Signal ExitLane = new Signal();
		public readonly Signal EnterFrontSpot = new Signal();
		public readonly Signal ExitFrontSpot = new Signal();
		public readonly Signal EnterBackSpot = new Signal();
		public readonly Signal ExitBackSpot = new Signal();

		private HoverState State;
		private readonly LaneViewComponent View;
		private LaneViewElementProvider ViewElementProvider;

		public LaneHoverStateMachine(LaneViewComponent view)
		{
			View = view;
		}

		public void SetHighlightProvider(LaneViewElementProvider provider)
		{
			ViewElementProvider = provider;
		}

		public void Reset()
		{
			State = HoverState.Inactive;
		}

		/// <summary>
		/// Repeating the current state fires nothing, so staying still over a spot or staying off
		/// both spots sends no signals; ExitLane therefore fires only when leaving a spot, not when
		/// first entering the lane.
		/// </summary>
		private void ChangeState(HoverState newState)
		{
			if (newState == State)
			{
				return;
			}

			ExitState(State);

			EnterState(newState);
		}

		private void ExitState(HoverState state)
		{
			switch (state)
			{
				case HoverState.HoveringOverBackSpot:
					ExitBackSpot.Dispatch();
					break;
				case HoverState.HoveringOverFrontSpot:
					ExitFrontSpot.Dispatch();
					break;
				default:
					break;
			}
		}

		private void EnterState(HoverState newState)
		{
			switch (newState)
			{
				case HoverState.HoveringOverBackSpot:
					EnterBackSpot.Dispatch();
					break;
				case HoverState.HoveringOverFrontSpot:
					EnterFrontSpot.Dispatch();
					break;
				default:
					//we're just exiting the combat lane view, so there's no new hover state
					ExitLane.Dispatch();
					break;
			}

			State = newState;
		}

		public void Update(Vector2 dragPosition)
		{
			bool overlapsCombatLaneView = View.Overlaps(dragPosition);
			if (!overlapsCombatLaneView)
			{
				ChangeState(HoverState.Inactive);
				return;
			}

			// Back is tested first, so where both spots overlap the back spot wins.
			bool isOnBackSpot = IsOverSpot(ViewElementProvider.GetBackHighlight(), dragPosition);
			if (isOnBackSpot)
			{
				ChangeState(HoverState.HoveringOverBackSpot);
				return;
			}

			bool isOnFrontSpot = IsOverSpot(ViewElementProvider.GetFrontHighlight(), dragPosition);
			if (isOnFrontSpot)
			{
				ChangeState(HoverState.HoveringOverFrontSpot);
				return;
			}

			ChangeState(HoverState.Inactive);
		}

		private bool IsOverSpot(LaneHighlight spot, Vector2 dragPosition)
		{
			return spot.IsShowing() && spot.Overlaps(dragPosition);
		}

		private enum HoverState
		{
			Inactive,
			HoveringOverBackSpot,
			HoveringOverFrontSpot
		}
	}
}
