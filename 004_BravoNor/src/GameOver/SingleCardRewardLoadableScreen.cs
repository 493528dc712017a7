/*
 * A loadable screen that copies its card id and title onto the SingleRewardGameOverView of each
 * instantiated prefab, skipping prefabs without one.
 */
using UnityEngine;
using BravoNor.Common;
using BravoNor.UI;

namespace BravoNor.GameOver
{
	public class SingleCardRewardLoadableScreen:PrefabListLoadableScreen
	{
		public int CardId;
		public string Title;

		protected override void PrefabInstantiated (string prefabPath, GameObject instantiatedObject)
		{
			SingleRewardGameOverView view = instantiatedObject.GetComponent<SingleRewardGameOverView> ();
			if (view != null) {
				view.RewardCardId = CardId;
				view.Title.text = Title;
			}
		}
	}
}
