/*
 * Turns an invitation row's accept and decline presses into AcceptFriendInviteSignal and
 * DeclineFriendInviteSignal dispatches carrying the row's persona id. OnRegister subscribes both
 * handlers to the view, and OnRemove unsubscribes them.
 */
namespace IxlaRia
{
	using strange.extensions.mediation.impl;

	public class FriendInvitationEntryMediator: Mediator
	{
		[Inject]
		public FriendInvitationEntryView View {get; set;}

		[Inject]
		public AcceptFriendInviteSignal AcceptFriendInviteSignal {get; set;}

		[Inject]
		public DeclineFriendInviteSignal DeclineFriendInviteSignal {get; set;}

		public override void OnRegister()
		{
			base.OnRegister();
			this.View.OnAcceptButtonPressedSignal.AddListener(this.OnAcceptButtonClicked);
			this.View.OnDeclineButtonPressedSignal.AddListener(this.OnDeclineButtonClicked);
		}

		void OnAcceptButtonClicked()
		{
			// The persona id is read at click time, so it reflects whatever record Setup last
			// stored.
			this.AcceptFriendInviteSignal.Dispatch(this.View.GetPersonaId());
		}

		void OnDeclineButtonClicked()
		{
			this.DeclineFriendInviteSignal.Dispatch(this.View.GetPersonaId());
		}

		public override void OnRemove()
		{
			this.View.OnAcceptButtonPressedSignal.RemoveListener(this.OnAcceptButtonClicked);
			this.View.OnDeclineButtonPressedSignal.RemoveListener(this.OnDeclineButtonClicked);
			base.OnRemove();
		}
	}
}
