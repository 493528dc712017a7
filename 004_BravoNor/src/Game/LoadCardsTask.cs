/*
 * Requests each listed card view asynchronously, reparents every finished view under the context
 * root at an offscreen position, and counts down until all are done. It then dispatches the
 * completion signal with the caller's data.
 */
using UnityEngine;
using System.Collections.Generic;
using strange.extensions.signal.impl;
using strange.extensions.context.api;


namespace BravoNor.Game
{
	public class LoadCardsTask  
	{
		private static readonly Vector3 OffscreenPosition = new Vector3(100, 100, 0);


		#region Incoming Dependencies
		[Inject]
		public CardViewMapper CardViewMapper{ private get; set;}

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject RootView { private get; set; }		

		public List<int> CardsToLoad;

		public object ProcessorData;

		public GameObject ParentGameObjectDuringCreation;

		public bool ReplaceViewObject;

		#endregion

		private int NumCardsToLoad;

		public Signal<object> CompleteSignal = new Signal<object>();


		public virtual void Start()
		{
			NumCardsToLoad = CardsToLoad.Count;
			// Checked before the loop so an empty list completes at once; with cards, the count
			// reaches zero only through the callbacks.
			DispatchCompleteIfAllCardsLoaded ();

			foreach(int cardId in CardsToLoad) 
			{
				CardViewMapper.CreateCardAsync (cardId, HandleCardLoadComplete,
					ParentGameObjectDuringCreation, ReplaceViewObject);
			}
		}


		public void HandleCardLoadComplete(CardView cardView)
		{
			cardView.GetGameObject().transform.SetParent(RootView.transform);
        	cardView.SetPosition(OffscreenPosition);

			// Three cards give a count of 3, and the third callback brings it to 0 and dispatches.
			NumCardsToLoad--;
			DispatchCompleteIfAllCardsLoaded ();
		}


		private void DispatchCompleteIfAllCardsLoaded()
		{
			if(NumCardsToLoad == 0)
			{
				CompleteSignal.Dispatch (ProcessorData);
			}
		}
	}
}
