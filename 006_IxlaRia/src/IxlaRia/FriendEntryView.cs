/*
 * Shows one friend row with the friend's name, presence status and a shortened last-chat preview.
 * Its chat, remove-friend and challenge buttons raise parameterless signals that are created in
 * Awake. Setup stores the FriendRecord that GetFriendRecord hands to the mediator, and the
 * mediator then sets the text and unread styling.
 */
namespace IxlaRia
{
	using strange.extensions.mediation.impl;
	using UnityEngine;
	using UnityEngine.UI;
	using strange.extensions.signal.impl;

	public class FriendEntryView: View
	{
		/// <summary>
		/// Preview length cap in characters; text beyond it is cut and gets "..." appended by the
		/// mediator.
		/// </summary>
		[SerializeField]
		public int MaxChatMessageLength = 30;

		[SerializeField]
		public Button ChatButton;

		[SerializeField]
		public Button RemoveFriendButton;

		[SerializeField]
		public Button ChallengeButton;

		[SerializeField]
		public Text Title;

		[SerializeField]
		public Text Status;

		[SerializeField]
		public Text ChatMessage;

		public Signal OnChatButtonPressedSignal;
		public Signal OnRemoveFriendPressedSignal;
		public Signal OnChallengeButtonPressedSignal;

		FriendRecord FriendEntryData;

		public void Setup(FriendRecord entryData)
		{
			this.FriendEntryData = entryData;
			this.Title.text = entryData.DisplayName;
			this.ChatMessage.text = string.Empty;
		}

		public FriendRecord GetFriendRecord()
		{
			return this.FriendEntryData;
		}

		/// <summary>
		/// Shows exactly one of the two buttons: true shows chat and hides remove-friend, false
		/// does the reverse.
		/// </summary>
		public void ToggleChatAndRemoveFriendButton(bool value)
		{
			this.ChatButton.gameObject.SetActive(value);
			this.RemoveFriendButton.gameObject.SetActive(!value);
		}

		public void DisableChatButton()
		{
			this.ChatButton.interactable = false;
		}

		public void DisableChallengeButton()
		{
			this.ChallengeButton.interactable = false;
		}

		public void UpdateChatMessage(string message)
		{
			if(null != this.ChatMessage)
			{
				this.ChatMessage.text = message;
			}
		}

		public void SetChatMessagesUnreadState(bool hasUnreadMessages)
		{
			// Unread state is shown only as bold font on the preview text.
			this.ChatMessage.fontStyle = hasUnreadMessages ? FontStyle.Bold : FontStyle.Normal;
		}

		public void UpdateStatusMessage(string status)
		{
			if(null != this.Status)
			{
				this.Status.text = status;
			}
		}

		protected override void Awake()
		{
			base.Awake();
			// The signals are null until this runs, so listeners can attach only after Awake.
			this.OnChatButtonPressedSignal = new Signal();
			this.OnRemoveFriendPressedSignal = new Signal();
			this.OnChallengeButtonPressedSignal = new Signal();

			ViewUtils.BindSignalToButton(this.ChatButton, this.OnChatButtonPressedSignal);
			ViewUtils.BindSignalToButton(this.RemoveFriendButton, this.OnRemoveFriendPressedSignal);
			ViewUtils.BindSignalToButton(this.ChallengeButton, this.OnChallengeButtonPressedSignal);
		}

		protected override void OnDestroy()
		{
			// Clears the runtime click listeners on each button before the base teardown.
			this.ChatButton.onClick.RemoveAllListeners();
			this.RemoveFriendButton.onClick.RemoveAllListeners();
			this.ChallengeButton.onClick.RemoveAllListeners();
			base.OnDestroy();
		}
	}
}
