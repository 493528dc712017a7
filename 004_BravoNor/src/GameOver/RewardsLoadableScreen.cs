/*
 * A loadable screen that carries a reward amount, a title and an increase-animation signal. When
 * its prefab is instantiated, it copies these onto the GameOverRewardsView on that prefab.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using BravoNor.Common;
using BravoNor.UI;


namespace BravoNor.GameOver
{
	public class RewardsLoadableScreen:PrefabListLoadableScreen
	{
		public int RewardAmt;
		public string RewardsTitle;

		public Signal<int> AnimateIncreaseSignal;

		protected override void PrefabInstantiated (string prefabPath, GameObject instantiatedObject)
		{
			var view = instantiatedObject.GetComponent<GameOverRewardsView>();
			// Prefabs without a GameOverRewardsView are left untouched. The amount is shown with a
			// leading plus sign, so 25 becomes "+25".
			if ( view != null )
			{
				view.RewardAmt = RewardAmt;
				view.SetRewardsText(string.Format("+{0}", RewardAmt));
				view.SetRewardsTitle(RewardsTitle);
				view.AnimateIncreaseSignal = AnimateIncreaseSignal;
			}
		}
	}
}
