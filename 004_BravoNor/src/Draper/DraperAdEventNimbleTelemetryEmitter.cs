/*
 * Turns ad events into verbose log lines and custom telemetry events. Every event is logged first.
 * Next, the GATS flag is read, defaulting to true when the flag is absent. Only the event types
 * listed in the switch are then sent as one custom event with six typed key/value slots. Slots one
 * to five carry strings: identity, placement, ad id, event type and network status. Slot six
 * carries the time since request in whole milliseconds.
 */
using System;
using System.Collections.Generic;
using static LanroNix.DraperClient.DraperBase;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Identity;

namespace BravoNor.Draper
{
    public class DraperAdEventNimbleTelemetryEmitter
    {
        /// <summary>
        /// The flag is read on every event, so a change takes effect on the next event without a
        /// restart.
        /// </summary>
        private const String GATS_ENABLED_KEY = "enableDraperTelemetry";
        
        private const string EVENT_TYPE = "3611";
        private const string EVENT_NAME = "Draper";

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        [Inject]
        public IdentityProvider IdentityProvider { private get; set; }

        [Inject]
        public NimbleTelemetry NimbleTelemetry { private get; set; }

        [Inject]
        public NimbleNetwork NimbleNetwork { private get; set; }

        [Inject]
        public GatsClientInterface GatsClient { private get; set; }

        public void HandleAdEvent(DraperAdEvent adEvent)
        {
            ChannelLogger.LogVerbose(
                "DRAPER",
                String.Format(
                    @"DraperAdEvent type:{0}, placement:{1}, adId:{2}, timeSinceRequested:{3}",
                    adEvent.EventType,
                    adEvent.Placement,
                    adEvent.AdId,
                    adEvent.TimeSinceRequested
                ));

            // The log line above is written before this check, so events are still logged while
            // telemetry is switched off.
            if ( !GatsClient.GetBooleanProperty(GATS_ENABLED_KEY, true ) )
            {
                return;
            }

            // Event types not named in the switch are only logged and never sent.
            switch (adEvent.EventType)
            {
                case DraperAdEventType.SHOW:
                case DraperAdEventType.DISPLAYED:
                case DraperAdEventType.CLOSE:
                case DraperAdEventType.DISPLAY_FAILED:
                case DraperAdEventType.LEFTAPPLICATION:
                case DraperAdEventType.REQUEST:
                case DraperAdEventType.REQUESTED:
                case DraperAdEventType.LOADED:
                    SendCustomNimbleEvent(adEvent);
                    break;
            }
        }

        private void SendCustomNimbleEvent(DraperAdEvent adEvent)
        {
            // Missing identity, placement or ad id are sent as empty strings rather than null. The
            // time is cast to int, which truncates it: for example, 1234.9 ms is sent as "1234".
            var eventCustomValues = new Dictionary<string, string>
            {
                {"keyType01", "15"},
                {"keyValue01", EmptyIfNull(IdentityProvider.GetIdentity())},
                {"keyType02", "15"},
                {"keyValue02", EmptyIfNull(adEvent.Placement)},
                {"keyType03", "15"},
                {"keyValue03", EmptyIfNull(adEvent.AdId)},
                {"keyType04", "15"},
                {"keyValue04", adEvent.EventType.ToString()},
                {"keyType05", "15"},
                {"keyValue05", NimbleNetwork.GetNetworkStatus().ToString()},
                {"keyType06", "7"},
                {"keyValue06", ((int)adEvent.TimeSinceRequested.TotalMilliseconds).ToString() }
            };

            NimbleTelemetry.LogCustomEvent(EVENT_TYPE, EVENT_NAME, eventCustomValues);
        }

        private string EmptyIfNull(String maybeString)
        {
            // Null and empty both come back as string.Empty, so callers get a non-null string.
            return string.IsNullOrEmpty(maybeString) ? string.Empty : maybeString;
        }
    }
}
