/*
 * Sends the SessionStart metric for the injected event, adding launch type, load time, age and an
 * empty FBID to the client's base payload. It does nothing while the client is uninitialized. Any
 * exception while building or sending, including an unmapped launch type, is caught and logged
 * under METRICS instead of being propagated.
 */
using System;
using BravoNor.AgeGate;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Engine;
using UnityEngine;

namespace BravoNor.CopernicusEvents
{
    public class SendCopernicusSessionStartEventCommand : HeroesCommand
    {
        [Inject]
        public CopernicusSessionStartEvent CopernicusSessionStartEvent { private get; set; }
        
        [Inject]
        public CopernicusClient CopernicusClient { private get; set; }

        [Inject]
        public AgeValidationService AgeValidationService { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        public override void Execute()
        {
            // The event is dropped, not queued; nothing sends it later.
            if (!CopernicusClient.IsInitialized())
            {
                return;
            }
            
            try
            {
                var payload = CopernicusClient.GetBasePayload();
                payload.Add("LaunchType", GetKeyForLaunchType(CopernicusSessionStartEvent.LaunchType));
                payload.Add("LoadTime", CopernicusSessionStartEvent.LoadTime);
                payload.Add("Age", AgeValidationService.GetAge());
                // FBID is always sent empty from this command.
                payload.Add("FBID", string.Empty);
                
                CopernicusClient.SendMetric("SessionStart", payload);
            }
            catch (Exception ex)
            {
                ChannelLogger.LogError("METRICS","What's causing this?: " + ex);
            }
        }

        /// <summary>
        /// Maps each launch type to its metric string, using the short forms PN and LN for push and
        /// local notification launches. Any other value throws, and Execute's catch turns that into
        /// a log entry, so no metric is sent.
        /// </summary>
        private string GetKeyForLaunchType(CopernicusSessionStartLaunchType launchType)
        {
            switch (launchType)
            {
                case CopernicusSessionStartLaunchType.Standard:
                    return "Standard";
                case CopernicusSessionStartLaunchType.Upgrade:
                    return "Upgrade";
                case CopernicusSessionStartLaunchType.Install:
                    return "Install";
                case CopernicusSessionStartLaunchType.Foreground:
                    return "Foreground";
                case CopernicusSessionStartLaunchType.PushNote:
                    return "PN";
                case CopernicusSessionStartLaunchType.LocalNote:
                    return "LN";
                default:
                    throw new Exception("Cannot convert launch type to string");
                }
        }
    }
}
