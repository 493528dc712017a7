/*
 * A Unity view that, each frame, dispatches a signal when a touch begins or the left mouse button
 * goes down outside the registered exclusion rectangles. A shared InputNotifierState can switch
 * detection off, and nothing is checked when it was not injected. Touches dispatch at most once
 * per frame, but the mouse check runs separately and can add a second dispatch in the same frame.
 */
using System;
using System.Collections.Generic;
using strange.extensions.mediation.impl;

namespace BravoNor.Application
{
	public class InputNotifierState
	{
		/// <summary>
		/// This state object is shared by injection, so changing the flag affects every notifier
		/// that receives the same instance.
		/// </summary>
		public bool			AllowTouchDetection		= true;
	}

	public class InputNotifierComponent : View, InputNotifier
	{
		[Inject]
		public InputNotifierState InputNotifierState { private get; set; }

		private readonly strange.extensions.signal.impl.Signal InputStartSignal = new strange.extensions.signal.impl.Signal();

		private readonly List<UnityEngine.RectTransform> Exclusions = new List<UnityEngine.RectTransform>();

		public void AddInputStartHandler(Action handler)
		{
			InputStartSignal.AddListener(handler);
		}

		public void RemoveInputStartHandler(Action handler)
		{
			InputStartSignal.RemoveListener(handler);
		}

		public void Update()
		{
			CheckForInputStart();
		}

		private void CheckForInputStart()
		{
			if(InputNotifierState == null) return;

			if(!InputNotifierState.AllowTouchDetection) return;

			// scan for input start

			for(int i = 0; i < UnityEngine.Input.touchCount; i++) 
			{
				UnityEngine.Touch touch = UnityEngine.Input.touches[i];

				if(touch.phase != UnityEngine.TouchPhase.Began) continue;

				if (IsInExclusionZone(touch.position)) continue;

				SendInputStartNotification();					
				// Only the first new touch outside an exclusion zone counts, so several fingers
				// landing together give one notification.
				break;
			}

			// Mouse button 0 is checked even after a touch dispatch, and its Vector3 position is
			// narrowed to Vector2, dropping z.
			var left = UnityEngine.Input.GetMouseButtonDown(0);

			if(left) 
			{
				if(!IsInExclusionZone(UnityEngine.Input.mousePosition)) 
					SendInputStartNotification();
			}
		}

		public void SendInputStartNotification()
		{
			InputStartSignal.Dispatch();
		}

		public void AddExclusionZone(UnityEngine.RectTransform rectTransform)
		{
			// Duplicates are ignored, so a single RemoveExclusionZone call fully clears a
			// rectangle.
			if (Exclusions.Contains(rectTransform))
				return;
			
			Exclusions.Add(rectTransform);
		}

		public void RemoveExclusionZone(UnityEngine.RectTransform rectTransform)
		{
			Exclusions.Remove(rectTransform);
		}

		private bool IsInExclusionZone(UnityEngine.Vector2 point)
		{
			foreach (var rectTransform in this.Exclusions)
			{
				// The first and third corners from GetWorldCorners are diagonally opposite, so
				// their screen points span the rectangle.
				var worldCoords = new UnityEngine.Vector3[4];
				rectTransform.GetWorldCorners(worldCoords);

				UnityEngine.Vector3
					worldCoordsTL = worldCoords[0],
					worldCoordsBR = worldCoords[2];
				
				// The size is the difference of the projected screen
				// points; this needs Camera.main to exist.
				var screenTL = UnityEngine.Camera.main.WorldToScreenPoint(worldCoordsTL);
				var rect = new UnityEngine.Rect(
					           screenTL,
					           UnityEngine.Camera.main.WorldToScreenPoint(worldCoordsBR) - screenTL);

				// Both the point and the rectangle are in screen pixels, matching the units of
				// touch and mouse positions.
				if (rect.Contains(point))
					return true;
			}
			return false;
		}
	}
}
