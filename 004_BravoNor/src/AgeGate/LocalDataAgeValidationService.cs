using System;
using System.Collections.Generic;
using PvZ.SettingsScreen;
using BravoNor.Application;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Utilities;
using BravoNor.Identity;
using BravoNor.LocalDataStore;
using BravoNor.Social;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.AgeGate
{
    /// <summary>
    /// Keeps the birth date in the user service, mirrors compliance in local data, and asks the
    /// environment for the region's required age.
    /// </summary>
    public class LocalDataAgeValidationService : AgeValidationService
    {
        /// <summary>
        /// Key and month-only format for the telemetry session value, for example "2008-05".
        /// </summary>
        public const string NIMBLE_AGE_KEY = "ageGateDob";

        public const string NIMBLE_AGE_FORMAT = "yyyy-MM";

        /// <summary>
        /// -1 means not yet known; GetAge fills it lazily.
        /// </summary>
        private int Age = -1;

        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        [Inject]
        public UserService UserService { private get; set; }

        [Inject]
        public ISyncCoordinator ServerSyncCoordinator { private get; set; }

        [Inject]
        public HeroesNimbleApplicationEnvironmentFactory NimbleApplicationEnvironmentFactory { private get; set; }

        [Inject]
        public NimbleTelemetry NimbleTelemetry { private get; set; }

        [Inject]
        public NimbleNotificationListener NimbleNotificationListener { private get; set; }

        [Inject]
        public DateTimeFactory DateTimeFactory { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        [Inject]
        public SocialService SocialService { private get; set; }

        /// <summary>
        /// Migration runs first so that compliance is evaluated against a birth date already moved
        /// into user data.
        /// </summary>
        public void Start()
        {
            ChannelLogger.LogVerbose("NIM_EVT", "[LocalDataAgeValidationService Start]");
            MigrateData();
            NimbleNotificationListener.RegisterListener("nimble.notification.age_compliance_refreshed", NimbleAgeComplianceRefreshed);
            RefreshCompliance();
        }

        private void MigrateData()
        {
            // Transfer age into server data
            if (!UserService.GetDate(NamedDates.Birth).HasValue && LocalDataHasBirthDate())
            {
                SetBirthDate(LocalDataProvider.GetLocalData().Birthdate);
            }
        }

        private void SetBirthDate(DateTime birthDate)
        {
            UserService.SetDate(NamedDates.Birth, birthDate);
            UserService.Save();
            SyncBirthDate();
        }

        private void SyncBirthDate()
        {
            ServerSyncCoordinator.RequestSyncLevel(SyncDataType.User, SyncLevelRequired.MustSucceed);
            ServerSyncCoordinator.SyncData();
        }

        private bool LocalDataHasBirthDate()
        {
            // The default DateTime means no birth date was ever stored locally.
            return !LocalDataProvider.GetLocalData().Birthdate.Equals(default(DateTime));
        }

        private void NimbleAgeComplianceRefreshed(Dictionary<string, object> userData)
        {
            ChannelLogger.LogVerbose("NIM_EVT", string.Format("[LocalDataAgeValidationService NimbleAgeComplianceRefreshed] userData: {0}", userData.ToDebugString<string, object>()));

            // No compliance refresh before the player has entered an age.
            if (!HasEnteredAge())
            {
                return;
            }

            // Throws if the notification lacks "result" or if it is not a string.
            if ((string) userData["result"] == "1")
            {
                ChannelLogger.LogVerbose("NIM_EVT", "Successful Event: nimble.notification.age_compliance_refreshed");
                // Only force compliance when dob has been previously set
                RefreshCompliance();
            }
            else
            {
                ChannelLogger.LogWarning("NIM_EVT", "Unsuccessful Event: nimble.notification.age_compliance_refreshed");
            }
        }

        public int GetAge()
        {
            // Computed only once the user is loaded; until then -1 is returned and later calls try
            // again.
            if (Age < 0 && UserService.IsUserLoaded())
            {
                Age = CalcAgeFromBirthdate(GetBirthDate());
            }
            return Age;
        }

        public DateTime? GetBirthDate()
        {
            return UserService.GetDate(NamedDates.Birth);
        }

        public bool IsAgeCompliant()
        {
            return LocalDataProvider.GetLocalData().IsAgeCompliant;
        }

        /// <summary>
        /// The birth date is derived as today minus the age, so the stored date never makes the age
        /// round down.
        /// </summary>
        public void SetNewAge(int age)
        {
            Age = age;
            // With UtcNow 2024-03-10 and age 15, the birth date is 2009-03-10.
            DateTime birthDate = DateTimeFactory.UtcNow().AddYears(-Age);
            SetBirthDate(birthDate);
            NimbleTelemetry.AddCustomSessionValue(NIMBLE_AGE_KEY, birthDate.ToString(NIMBLE_AGE_FORMAT));
            EvaluateAge(birthDate);
        }

        public void RefreshCompliance()
        {
            EvaluateAge(GetBirthDate());
        }

        /// <summary>
        /// A null birth date gives Age -1, which fails any non-negative required age.
        /// </summary>
        private void EvaluateAge(DateTime? birthDate)
        {
            ChannelLogger.LogVerbose("NIM_EVT", string.Format("[LocalDataAgeValidationService EvaluateAge] birthDate: {0}", birthDate));
            
            if (birthDate.HasValue)
            {
                NimbleBridge_AgeCompliance.setBirthdate(birthDate.Value);
            }
            
            Age = CalcAgeFromBirthdate(birthDate);
            SocialService.CoppaAgeEnteredForEditor(Age);
            
			int requiredAge = GetRequiredAgeFromNimble();
            ChannelLogger.LogVerbose("NIM_EVT", string.Format("[LocalDataAgeValidationService EvaluateAge] requiredAge:{0}", requiredAge));
            // A negative required age means the value is not available yet; a refresh is requested
            // and compliance is left unchanged.
            if (requiredAge < 0)
            {
                NimbleApplicationEnvironmentFactory.GetInstance().RefreshAgeCompliance();
                return;
            }
            var ageCompliant = Age >= requiredAge;
            // Persists only on change to avoid needless writes.
            if (ageCompliant != LocalDataProvider.GetLocalData().IsAgeCompliant)
            {
                LocalDataProvider.GetLocalData().IsAgeCompliant = ageCompliant;
                LocalDataProvider.PersistLocalData();
            }
            SocialService.CoppaAgeEntered();
        }

        /// <summary>
        /// Birthday-aware: birth date 2009-06-01 with now 2024-03-10 gives 2024-2009=15, and the
        /// birthday is still ahead, so 14.
        /// </summary>
        private int CalcAgeFromBirthdate(DateTime? birthDate)
        {
            if (!birthDate.HasValue)
            {
                return -1;
            }
            var currentDateTime = DateTimeFactory.UtcNow();
            var currentAge = currentDateTime.Year - birthDate.Value.Year;
            if (birthDate.Value > currentDateTime.AddYears(-currentAge))
            {
                currentAge--;
            }

            return currentAge;
        }

        private int GetRequiredAgeFromNimble()
        {
            return NimbleApplicationEnvironmentFactory.GetInstance().GetAgeCompliance();
        }

        public bool HasEnteredAge()
        {
            return UserService.GetDate(NamedDates.Birth).HasValue;
        }
    }
}
