using System.Collections.Generic;
using System.Globalization;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Handles the server's "no match yet" reply: reports the wait and polls again after it. The
    /// wait is given in seconds under PvPDataKey.WaitTime; without a usable value the default
    /// poll delay is used.
    /// </summary>
    public class WaitingForMatchResponseExecutable : JsonExecutable, IExecutable
    {
        [Inject]
        public MatchmakingStateUpdateHandler StateUpdateHandler { private get; set; }

        [Inject]
        public StartMatchmakingPollingExecutable PollingExecutable { private get; set; }

        public Dictionary<string, object> Data { get; set; }

        public void Execute()
        {
            var timeToWait = new JsonValueProvider(Data).GetValue<string>(PvPDataKey.WaitTime);
            StateUpdateHandler.HandleWaitingForMatch(timeToWait);

            float seconds;
            if (float.TryParse(timeToWait, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0)
            {
                PollingExecutable.DelaySeconds = seconds;
            }
            PollingExecutable.Execute();
        }
    }
}
