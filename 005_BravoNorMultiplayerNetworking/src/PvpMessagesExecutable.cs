using System.Collections.Generic;
using System.Globalization;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Handles a poll reply: runs each message in order, skipping plays already applied, records
    /// the id of the last message (PvPDataKey.LastMessageId in the reply) and polls again.
    /// </summary>
    public class PvpMessagesExecutable : JsonExecutable, IExecutable
    {
        [Inject]
        public HttpResponseCommandFactory CommandFactory { private get; set; }

        [Inject]
        public PlayIdTracker PlayIdTracker { private get; set; }

        [Inject]
        public PvpMessageIdProvider MessageIdProvider { private get; set; }

        [Inject]
        public PvpMessagePoller MessagePoller { private get; set; }

        [Inject]
        public GameStateUpdateHandler StateUpdateHandler { private get; set; }

        public Dictionary<string, object> Data { get; set; }

        public void Execute()
        {
            var json = new JsonValueProvider(Data);
            var messages = json.GetValue<List<object>>(PvPDataKey.Messages);
            if (messages != null)
            {
                foreach (var message in messages)
                {
                    // A message that is not a string-keyed dictionary reaches HandleMessage as
                    // null.
                    HandleMessage(message as Dictionary<string, object>);
                }
            }

            long lastMessageId;
            // The id is saved only when the reply holds one that parses as an integer. Otherwise
            // the previous id stays.
            if (long.TryParse(json.GetValue<string>(PvPDataKey.LastMessageId), NumberStyles.Integer, CultureInfo.InvariantCulture, out lastMessageId))
            {
                MessageIdProvider.SetLastMessageId(lastMessageId);
            }
            // Polls again even when the reply had no messages or no id.
            MessagePoller.PollForMessages();
        }

        void HandleMessage(Dictionary<string, object> message)
        {
            var playId = PlayIdTracker.GetPlayIdFromData(message);
            if (PlayIdTracker.HasReceivedPlay(playId))
            {
                StateUpdateHandler.HandleDuplicatePlayReceived();
                return;
            }
            // Tracked only after the command has run, so a command that throws leaves its play
            // untracked.
            CommandFactory.Create(message).Execute();
            // Plays with INVALID_ID are run but never tracked, so repeats of them run again.
            if (playId != PlayIdTracker.INVALID_ID)
            {
                PlayIdTracker.TrackLastPlay(playId);
            }
        }
    }
}
