/*
 * Holds the friend record for a removal prompt and exposes two signals, one fired by the submit
 * button and one fired whenever the record is assigned.
 */
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace IxlaRia
{
	public class RemoveFriendView : ScreenView
	{
		public FriendRecord FriendRecord
		{
			get
			{
				return this.friendRecord;
			}
			set
			{
				// The signal fires on every assignment, even when the same record is assigned
				// again.
				this.friendRecord = value;
				this.OnFriendRecordSetSignal.Dispatch();
			}
		}

		protected override void Awake()
		{
			this.OnSubmitButtonClickedSignal = new Signal();
			this.OnFriendRecordSetSignal = new Signal();
			ViewUtils.BindSignalToButton(this.SubmitButton, this.OnSubmitButtonClickedSignal);
			base.Awake();
		}

		protected override void OnDestroy()
		{
			this.SubmitButton.onClick.RemoveAllListeners();
			base.OnDestroy();
		}

		[SerializeField]
		public Button SubmitButton;

		public Signal OnSubmitButtonClickedSignal;

		public Signal OnFriendRecordSetSignal;

		private FriendRecord friendRecord;
	}
}
