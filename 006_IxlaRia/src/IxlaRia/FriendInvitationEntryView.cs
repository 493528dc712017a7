/*
 * Shows a pending friend invitation with the sender's name and accept and decline buttons, raising
 * each click as a signal created in Awake. Setup stores the FriendRecord whose persona id
 * GetPersonaId hands to the mediator.
 */
namespace IxlaRia
{
	using strange.extensions.mediation.impl;
	using UnityEngine;
	using UnityEngine.UI;
	using strange.extensions.signal.impl;

	public class FriendInvitationEntryView: View
	{
		[SerializeField]
		public Button AcceptButton;
		public Signal OnAcceptButtonPressedSignal;

		[SerializeField]
		public Button DeclineButton;
		public Signal OnDeclineButtonPressedSignal;

		[SerializeField]
		public Text Title;

		FriendRecord FriendEntryData;

		public void Setup(FriendRecord entryData)
		{
			this.FriendEntryData = entryData;
			this.Title.text = entryData.DisplayName;
		}

		protected override void Awake()
		{
			base.Awake();
			this.OnAcceptButtonPressedSignal = new Signal();
			this.OnDeclineButtonPressedSignal = new Signal();
			ViewUtils.BindSignalToButton(this.AcceptButton, this.OnAcceptButtonPressedSignal);
			ViewUtils.BindSignalToButton(this.DeclineButton, this.OnDeclineButtonPressedSignal);
		}

		protected override void OnDestroy()
		{
			this.AcceptButton.onClick.RemoveAllListeners();
			this.DeclineButton.onClick.RemoveAllListeners();
			base.OnDestroy();
		}

		/// <summary>
		/// Setup must have run first; until then FriendEntryData is null and this throws
		/// NullReferenceException.
		/// </summary>
		public string GetPersonaId()
		{
			return this.FriendEntryData.PersonaId;
		}
	}
}
