/*
 * For each prefab the screen instantiates, passes the screen's faction to that prefab's
 * DeckSelectorContentView component.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Engine;

namespace BravoNor.DeckEditor.Selector
{
    public class DeckSelectorLoadableScreen : PrefabListLoadableScreen
    {
        public FactionType FactionType;
        protected override void PrefabInstantiated(string prefabPath, UnityEngine.GameObject instantiatedObject)
        {
            var screenView = instantiatedObject.GetComponent<DeckSelectorContentView>();
            screenView.FactionType = FactionType;
        }
    }
}
