using System;
using System.Collections;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// A screen the screen loader can build under a root object and tell of its life steps.
	/// </summary>
	public interface LoadableScreen
	{
		ScreenConfig ScreenConfig { get; set; }

		string GetName();

		IEnumerator LoadScreenAsync(ResourceInstantiator resourceInstantiator, GameObject rootObject, Action callback = null);

		void LoadScreenBlocking(ResourceInstantiator resourceInstantiator, GameObject rootObject);

		void OnScreenLoaded();

		void OnScreenInteractive();

		void OnScreenTransitionComplete();

		bool IsShouldBeInteractive();

		Signal GetScreenReadySignal();

		void OnDestroy();

		bool WantsTouchScript();
	}
}
