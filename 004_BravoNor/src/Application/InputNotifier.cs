using System;

namespace BravoNor.Application
{
	/// <summary>
	/// Tells its handlers when a touch or click starts outside the exclusion zones.
	/// </summary>
	public interface InputNotifier
	{
		void AddInputStartHandler(Action handler);

		void RemoveInputStartHandler(Action handler);

		void SendInputStartNotification();

		void AddExclusionZone(UnityEngine.RectTransform rectTransform);

		void RemoveExclusionZone(UnityEngine.RectTransform rectTransform);
	}
}
