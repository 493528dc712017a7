using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.UI;
using UnityEngine;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// Passes the faction to the hero selection view when its prefab is instantiated, before the
	/// view's mediator registers.
	/// </summary>
	public class SelectHeroForNewDeckLoadableScreen : PrefabListLoadableScreen
	{
		public FactionType FactionType;

		protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
		{
			var screenView = instantiatedObject.GetComponent<SelectHeroForNewDeckScreenView>();
			screenView.Faction = FactionType;
		}
	}
}
