/*
 * Creates DeckWidgetView instances from a prefab that is loaded once and cached, and attaches to
 * each one a shared config loaded the same way. The config is assigned before SetFaction because
 * every animation setter on the view reads its parameter hashes from Config.
 */
using BravoNor.DeckEditor.Selector;
using BravoNor.Engine;
using BravoNor.Game;
using UnityEngine;

namespace BravoNor.UI
{
	public class DeckWidgetFactory
	{
		public const string DECK_WIDGET_PREFAB_PATH = "Prefabs/UI/DeckWidget";

		[Inject] public ResourceLoader ResourceLoader { private get; set; }
		[Inject] public ResourceInstantiator ResourceInstantiator { private get; set; }
		[Inject] public GameConfig GameConfig { private get; set; }

		private GameObject DeckWidgetPrefab;
		private DeckWidgetConfig DeckWidgetConfig;

		/// <summary>
		/// A null parent leaves the new widget without a parent. The view is found with
		/// GetComponentInChildren, so it may sit on the prefab root or below it.
		/// </summary>
		public DeckWidgetView CreateDeckWidget(FactionType faction, GameObject parent = null)
		{
			DeckWidgetConfig config = GetDeckWidgetConfig();

			GameObject deckWidgetPrefab = GetDeckWidgetPrefab();
			GameObject instantiatedWidget = ResourceInstantiator.InstantiatePrefabWithoutContextAdd(
				deckWidgetPrefab, parent);
			DeckWidgetView widgetView = instantiatedWidget.GetComponentInChildren<DeckWidgetView>();

			widgetView.Config = config;
			widgetView.SetFaction(faction);

			return widgetView;
		}

		public DeckWidgetView CreateDeckWidgetWithSelectedFaction(GameObject parent = null)
		{
			FactionType faction = GameConfig.PlayerSelectionData.Faction;
			return CreateDeckWidget(faction, parent);
		}

		public DeckWidgetConfig GetDeckWidgetConfig()
		{
			// The config is loaded on first use and then reused by every widget this factory
			// creates.
			if (null == DeckWidgetConfig)
			{
				DeckWidgetConfig = ResourceLoader.LoadResource<DeckWidgetConfig>("Prefabs/UI/DeckWidgetConfig");
			}

			return DeckWidgetConfig;
		}

		private GameObject GetDeckWidgetPrefab()
		{
			if (null == DeckWidgetPrefab)
			{
				DeckWidgetPrefab = ResourceLoader.LoadResource<GameObject>(DECK_WIDGET_PREFAB_PATH);
			}

			return DeckWidgetPrefab;
		}
	}
}
