/*
 * Builds LoadCardsTask instances through the injector so their own injections are filled, and
 * wires in the card list, the completion listener and the data passed back. Every task it builds
 * shares one offscreen parent object under the context root, which is created on first use.
 */
using UnityEngine;
using System.Collections.Generic;
using strange.extensions.context.api;
using strange.extensions.injector.api;


namespace BravoNor.Game
{
	public class LoadCardsTaskFactory
	{
		private static readonly Vector3 OffscreenPosition = new Vector3(100, 100, 0);


		#region Incoming Dependencies
		[Inject]
		public IInjector Injector { private get; set;}

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject RootView { private get; set; }

		#endregion


		// Need to keep the temp parent object around rather than create and destroy every time
		GameObject OffScreenParentGameObject;



		public virtual LoadCardsTask CreateLoadCardTask(int cardToLoad, System.Action<object> onComplete, 
			object dataToPassBack)
		{
			var cardsToLoad = new List<int> ();
			// A single card is wrapped in a one-item list and follows the same path.
			cardsToLoad.Add (cardToLoad);

			return CreateLoadCardsTask (cardsToLoad, onComplete, dataToPassBack);
		}



		public virtual LoadCardsTask CreateLoadCardsTask(List<int> cardsToLoad, System.Action<object> onComplete, 
			object dataToPassBack)
		{
			LoadCardsTask cardsTask = Injector.binder.GetInstance<LoadCardsTask> ();
			cardsTask.ParentGameObjectDuringCreation = GetOrCreateOffScreenParentGameObject ();
			cardsTask.CardsToLoad = cardsToLoad;
			// The listener is added here, but the task is returned unstarted, so the caller must
			// call Start.
			cardsTask.CompleteSignal.AddListener (onComplete);
			cardsTask.ProcessorData = dataToPassBack;

			return cardsTask;
		}


		private GameObject GetOrCreateOffScreenParentGameObject()
		{
			// Unity's null check also recreates the parent if it has been destroyed.
			if(OffScreenParentGameObject == null)
			{
				OffScreenParentGameObject = new GameObject ();
				OffScreenParentGameObject.transform.SetParent (RootView.transform);
				OffScreenParentGameObject.transform.position = OffscreenPosition;
			}

			return OffScreenParentGameObject;
		}
	}
}
