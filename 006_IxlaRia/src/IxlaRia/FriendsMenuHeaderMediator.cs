/*
 * Relays the friends menu header's two button presses to app-wide signals: back dispatches
 * FriendScreenHideSignal and add-friend dispatches AddFriendSignal. Listeners are attached on
 * register and detached on remove.
 */
using System;
using strange.extensions.mediation.impl;

namespace IxlaRia
{
	public class FriendsMenuHeaderMediator : Mediator
	{
		[Inject]
		public FriendsMenuHeaderView View { get; set; }

		[Inject]
		public FriendScreenHideSignal FriendScreenHideSignal { get; set; }

		[Inject]
		public AddFriendSignal AddFriendSignal { get; set; }

		public override void OnRegister()
		{
			base.OnRegister();
			this.View.OnBackButtonPressedSignal.AddListener(new Action(this.OnBackButtonClicked));
			this.View.OnAddFriendsButtonPressedSignal.AddListener(new Action(this.OnAddFriendButtonClicked));
		}

		private void OnBackButtonClicked()
		{
			this.FriendScreenHideSignal.Dispatch();
		}

		private void OnAddFriendButtonClicked()
		{
			this.AddFriendSignal.Dispatch();
		}

		public override void OnRemove()
		{
			// A fresh delegate over the same method compares equal to the one added in OnRegister,
			// so it removes that listener.
			this.View.OnBackButtonPressedSignal.RemoveListener(new Action(this.OnBackButtonClicked));
			this.View.OnAddFriendsButtonPressedSignal.RemoveListener(new Action(this.OnAddFriendButtonClicked));
			base.OnRemove();
		}
	}
}
