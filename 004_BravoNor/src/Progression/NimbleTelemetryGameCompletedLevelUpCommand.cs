/*
 * Logs a NIMBLESTANDARD::LEVEL_UP event after a game with three string parameters. The first is
 * the seconds since the previous completed game, and computing it also stores now as the new
 * last-completed time. The second is the whole seconds of gameplay from the injected gameplay
 * event. The third is a "user level" made of total PvE wins plus losses read from user tags.
 */
using System;
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.CopernicusEvents;
using BravoNor.Engine.Data;
using BravoNor.Identity;
using BravoNor.LocalDataStore;
using BravoNor.Utilities;

namespace BravoNor.Progression
{
    public class NimbleTelemetryGameCompletedLevelUpCommand : HeroesCommand
    {
        [Inject]
        public CopernicusGameplayEvent CopernicusGameplayEvent { private get; set; }

        [Inject]
        public NimbleTelemetry NimbleTelemetry { private get; set; }

        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        [Inject]
        public UserService UserService {private get; set; }

        [Inject]
        public DateTimeFactory DateTimeFactory { private get; set; }

        public override void Execute()
        {
            NimbleTelemetry.LogEvent("NIMBLESTANDARD::LEVEL_UP", GetParameters());
        }

        private Dictionary<string, string> GetParameters()
        {
            var param = new Dictionary<string, string>();

            // This call also writes the new timestamp, so each execution measures the gap since
            // the previous execution.
            param.Add("NIMBLESTANDARD::KEY_DURATION", GetAndUpdateLastGameCompleted());
            param.Add("NIMBLESTANDARD::KEY_GAMEPLAY_DURATION", GetGameplayDuration());
            param.Add("NIMBLESTANDARD::KEY_USER_LEVEL", GetTotalGamesPlayed());

            return param;
        }

        private string GetAndUpdateLastGameCompleted()
        {
            DateTime utcNow = DateTimeFactory.UtcNow();
            LocalData localData = LocalDataProvider.GetLocalData();
            
            // For example, a previous time of 10:00:00 and a current time of 10:02:30.7 give 150.7
            // seconds.
            TimeSpan timeElapsed = utcNow.Subtract(localData.LastGameCompleted);
            
            double secondsElapsed = timeElapsed.TotalSeconds;

            localData.LastGameCompleted = utcNow;
            LocalDataProvider.PersistLocalData();

            // The value is floored and cast to long, so 150.7 becomes "150" and long gaps cannot
            // overflow an int.
            return ((long)Math.Floor(secondsElapsed)).ToString();
        }

        private string GetGameplayDuration()
        {
            // The seconds are floored to an int, so 312.9 becomes "312".
            return ((int)Math.Floor(CopernicusGameplayEvent.GameTimeSeconds)).ToString();
        }

        private string GetTotalGamesPlayed()
        {
            // For example, 4 losses and 7 wins give "11".
            return (UserService.GetTagValue(UserTag.CumulativePvELost) + UserService.GetTagValue(UserTag.CumulativePvEWon)).ToString();
        }
    }
}
