/*
 * When its listed prefab is instantiated, passes CardId to the instance's CardInspectionPanelView,
 * which starts inspecting that card.
 */
using BravoNor.Common;
using UnityEngine;

namespace BravoNor.CardInspection
{
    public class CardInspectionLoadableScreenRequest : PrefabListLoadableScreen
    {
        public int CardId;
        
        protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
        {
            instantiatedObject.GetComponent<CardInspectionPanelView>().SetInspectedCard(CardId);
        }
    }
}
