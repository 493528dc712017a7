/*
 * Builds retry parameters for PvP play polling and play sending. For each, the retry count and
 * delay come from Gats under their own keys, with the default constants passed as fallbacks. The
 * forced retry count comes from the debug config's field for that operation.
 */
using BravoNor.Cheats;
using BravoNor.Common;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.PVP {
    public class UnityPvpRetryParametersFactory : PvpRetryParametersFactory
    {
        public const string PVP_SEND_PLAY_RETRY_COUNT_KEY = "pvpSendPlayRetryCount";
        public const string PVP_SEND_PLAY_RETRY_DELAY_KEY = "pvpSendPlayRetryDelay";
        public const string PVP_POLL_RETRY_COUNT_KEY      = "pvpPollRetryCount";
        public const string PVP_POLL_RETRY_DELAY_KEY      = "pvpPollRetryDelay";

        /// <summary>
        /// Both operations share these fallback values; only the Gats keys and cheat fields differ
        /// between them.
        /// </summary>
        public const int DEFAULT_RETRY_COUNT              = 3;
        public const float DEFAULT_RETRY_DELAY            = 5.0f;

        [Inject]
        public DebugConfig CheatsConfig { private get; set; }

        [Inject]
        public GatsClientInterface Gats { private get; set; }

        /// <summary>
        /// Polling reads the poll keys and ForcedPvpPollingRetries, so it can be tuned separately
        /// from sending.
        /// </summary>
        public RetryParameters GetPlayPollingRetryParameters()
        {
            return new RetryParameters
            {
                RetryCount = Gats.GetIntegerProperty(PVP_POLL_RETRY_COUNT_KEY, DEFAULT_RETRY_COUNT),
                RetryDelay = Gats.GetFloatProperty(PVP_POLL_RETRY_DELAY_KEY, DEFAULT_RETRY_DELAY),
                ForcedRetryCount = CheatsConfig.ForcedPvpPollingRetries
            };
        }

        /// <summary>
        /// Same shape as the polling parameters, but uses the send-play keys and
        /// ForcedPvpSendingRetries.
        /// </summary>
        public RetryParameters GetPlaySendingRetryParameters()
        {
            return new RetryParameters
            {
                RetryCount       = Gats.GetIntegerProperty(PVP_SEND_PLAY_RETRY_COUNT_KEY, DEFAULT_RETRY_COUNT),
                RetryDelay       = Gats.GetFloatProperty(PVP_SEND_PLAY_RETRY_DELAY_KEY, DEFAULT_RETRY_DELAY),
                ForcedRetryCount = CheatsConfig.ForcedPvpSendingRetries
            };
        }
    }
}
