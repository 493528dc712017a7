/*
 * Header bar for the friends menu. It raises back and add-friends button clicks as signals created
 * in Awake and clears the buttons' click listeners on destroy.
 */
namespace IxlaRia
{
	using strange.extensions.mediation.impl;
	using UnityEngine;
	using UnityEngine.UI;
	using strange.extensions.signal.impl;

	public class FriendsMenuHeaderView: View
	{
		[SerializeField]
		public Button BackButton;

		[SerializeField]
		public Button AddFriendsButton;

		public Signal OnBackButtonPressedSignal;
		public Signal OnAddFriendsButtonPressedSignal;

		protected override void Awake()
		{
			base.Awake();
			// These signals are null until Awake runs, so subscribers must attach after it.
			this.OnBackButtonPressedSignal = new Signal();
			this.OnAddFriendsButtonPressedSignal = new Signal();

			ViewUtils.BindSignalToButton(this.BackButton, this.OnBackButtonPressedSignal);
			ViewUtils.BindSignalToButton(this.AddFriendsButton, this.OnAddFriendsButtonPressedSignal);
		}

		protected override void OnDestroy()
		{
			this.BackButton.onClick.RemoveAllListeners();
			this.AddFriendsButton.onClick.RemoveAllListeners();
			base.OnDestroy();
		}
	}
}
