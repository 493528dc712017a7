/*
 * View that exposes its GameObject so a mediator can hide the loading screen.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
	public class GameLoadingView : View
	{
		public GameLoadingView()
		{
		}

		public GameObject GetGameObject()
		{
			return gameObject;
		}
	}
}
