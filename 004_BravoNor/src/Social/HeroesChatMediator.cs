/*
 * Plays a sound for each kind of chat message. The view exposes the chat panel and three sound
 * names, and the mediator turns the panel's incoming, outgoing and system message-added signals
 * into generic sound dispatches carrying the matching name. OnRegister adds the three listeners
 * and OnRemove removes the same three.
 */
using IxlaRia;
using BravoNor.Game;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Social
{
    /// <summary>
    /// The sound names are plain strings set on the view and passed to
    /// GenericSoundData.GetInstance.
    /// </summary>
    public class HeroesChatView : View
    {
        public PlayerChatView PlayerChatView;
        public string IncomingMessageSound;
        public string OutgoingMessageSound;
        public string SystemMessageSound;
    }

    public class HeroesChatMediator : Mediator
	{
		#region injections

		[Inject]
		public HeroesChatView View { private get; set; }

        [Inject]
        public GenericSoundSignal GenericSoundSignal { private get; set; }

        #endregion

		public override void OnRegister()
		{
			View.PlayerChatView.OnIncomingMessageAddedSignal.AddListener(HandleIncomingMessageAdded);
			View.PlayerChatView.OnOutgoingMessageAddedSignal.AddListener(HandleOutgoingMessageAdded);
			View.PlayerChatView.OnSystemMessageAddedSignal.AddListener(HandleSystemMessageAdded);
		}

		public override void OnRemove()
		{
			View.PlayerChatView.OnIncomingMessageAddedSignal.RemoveListener(HandleIncomingMessageAdded);
			View.PlayerChatView.OnOutgoingMessageAddedSignal.RemoveListener(HandleOutgoingMessageAdded);
			View.PlayerChatView.OnSystemMessageAddedSignal.RemoveListener(HandleSystemMessageAdded);
		}

		/// <summary>
		/// Each handler reads its sound name from the view when the message arrives, so a changed
		/// field applies to the next message.
		/// </summary>
		private void HandleIncomingMessageAdded()
		{
            GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(View.IncomingMessageSound));
		}

		private void HandleOutgoingMessageAdded()
		{
            GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(View.OutgoingMessageSound));
		}

		private void HandleSystemMessageAdded()
		{
            GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(View.SystemMessageSound));
		}
	}
}
