/*
 * Hands the stored card ids to the CardRewardChoiceView of each instantiated prefab, if it has
 * one. Prefabs without that component are left unchanged.
 */
using System.Collections.Generic;
using BravoNor.Common;
using UnityEngine;

namespace BravoNor.GameOver
{
    public class CardRewardChoiceLoadableScreen : PrefabListLoadableScreen
    {
        public List<int> CardIds;

        protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
        {
            var cardRewardChoiceView = instantiatedObject.GetComponent<CardRewardChoiceView>();
            if (cardRewardChoiceView != null)
            {
                cardRewardChoiceView.SetRewardOptionsIds(CardIds);
            }
        }
    }
}
