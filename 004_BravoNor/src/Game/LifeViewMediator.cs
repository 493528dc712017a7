/*
 * On registration, adds the injected life view to the non-entity view map under the view's own
 * ViewId.
 */
using strange.extensions.mediation.impl;
using UnityEngine;


namespace BravoNor.Game
{
	public class LifeViewMediator : Mediator
	{
		[Inject]
		public LifeViewComponent LifeViewComponent { private get; set;}

		[Inject]
		public NonEntityViewMapper ViewMap { private get; set;}

		public override void OnRegister()
		{
			ViewMap.AddViewObject (LifeViewComponent.ViewId, LifeViewComponent);
		}
	}
}
