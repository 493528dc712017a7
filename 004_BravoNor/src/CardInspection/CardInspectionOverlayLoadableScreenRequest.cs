/*
 * Screen request that, once a listed prefab is instantiated, passes Config to that object's
 * CardInspectionOverlayView.
 */
using BravoNor.Common;
using UnityEngine;

namespace BravoNor.CardInspection
{
    public class CardInspectionOverlayLoadableScreenRequest : PrefabListLoadableScreen
    {
        public CardInspectionOverlayConfig Config;

        protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
        {
            instantiatedObject.GetComponent<CardInspectionOverlayView>().Configure(Config);
        }
    }
}
