/*
 * Confirms a friend removal: when the view's submit button is clicked, it dispatches
 * AttemptRemoveFriendIfOnlineSignal with the view's current FriendRecord and then closes the view.
 */
using System;

namespace IxlaRia
{
	public class RemoveFriendMediator : ScreenMediator
	{
		[Inject]
		public RemoveFriendView View { get; set; }

		[Inject]
		public AttemptRemoveFriendIfOnlineSignal AttemptRemoveFriendIfOnlineSignal { get; set; }

		public override void OnRegister()
		{
			base.OnRegister();
			this.View.OnSubmitButtonClickedSignal.AddListener(new Action(this.OnSubmitButtonClicked));
			this.View.OnFriendRecordSetSignal.AddListener(new Action(this.OnFriendRecordSet));
		}

		private void OnFriendRecordSet()
		{
		}

		private void OnSubmitButtonClicked()
		{
			// The record is read at click time, so it must be set on the view before submit; a
			// null record is passed on as is.
			this.AttemptRemoveFriendIfOnlineSignal.Dispatch(this.View.FriendRecord);
			this.View.Close();
		}

		public override void OnRemove()
		{
			base.OnRemove();
			this.View.OnFriendRecordSetSignal.RemoveListener(new Action(this.OnFriendRecordSet));
			this.View.OnSubmitButtonClickedSignal.RemoveListener(new Action(this.OnSubmitButtonClicked));
		}
	}
}
