/*
 * Holds the deck selector's layout references and per-screen state. Init hands the controller the
 * faction and the grid containers and stores the material cache, so it must run before
 * GetLockedMaterial. FactionType is not serialized and has to be set before Init.
 */
using System;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.UI;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.DeckEditor.Selector
{
	public class DeckSelectorContentView : View
	{
		[NonSerialized] public FactionType FactionType;
		private DeckSelectorSelectionItemController ViewController;
		private MaterialCache MaterialCache;
		private bool IsDeletionState;
		public float WaitToCloseAfterSelection = 0.5f;

		[Header("Scroll Panel Components")]
		public GameObject DeckWidgetItemContainer;
		public ScrollRect GridScrollRect;

		[Header("Buttons")] 
		public HeroesButton DeleteButton;
		public HeroesButton CloseButton;
		
		private readonly ImageMaterialCacheHashCreator HashCreator = new ImageMaterialCacheHashCreator();
		public Material LockedMaterial;

		public void Init(DeckSelectorSelectionItemController viewController, MaterialCache materialCache)
		{
			ViewController = viewController;
			MaterialCache = materialCache;

			ViewController.Setup(FactionType, DeckWidgetItemContainer, GridScrollRect.content.gameObject);
		}

		internal Material GetLockedMaterial(Image image)
		{
			var hash = HashCreator.Generate(image);
			return MaterialCache.GetMaterial(hash, LockedMaterial);
		}
		
		/// <summary>
		/// Each call flips the flag and applies it to every non-null item whose Type shares a bit
		/// with EditMask; other items are left as they are.
		/// </summary>
		internal void SetDeleteState()
		{
			IsDeletionState = !IsDeletionState;
			
			var deckWidgetItems = ViewController.DeckWidgetItems;
			for (int i = 0; i < deckWidgetItems.Count; i++)
			{
				var item = deckWidgetItems[i];
				if (item == null)
				{
					continue;
				}

				if ((item.Type & DeckSelectorType.EditMask) == 0)
				{
					continue;
				}
				
				item.SetDeleteState(IsDeletionState);
			}
		}
	}
}
