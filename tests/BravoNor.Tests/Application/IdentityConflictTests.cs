using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using BravoNor.AgeGate;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Identity;
using BravoNor.Social;
using BravoNor.Tests.Collection;
using BravoNor.Utilities;
using IxlaRia;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests.Application
{
    /// <summary>
    /// A persona conflict on a started app: another persona of the player signs in on this device
    /// (through the SDK stand-in), the app shows both profiles from their saved data, the player
    /// chooses the other one, and the identity changes.
    /// </summary>
    [Collection(AppStartFirst.Collection)]
    public class IdentityConflictTests
    {
        const string OtherPersona = "3000000001";

        [DllImport("NimbleCInterface")]
        static extern void NimbleStub_addUser(string personaId, string displayName);

        [DllImport("NimbleCInterface")]
        static extern void NimbleStub_raisePersonaConflict(string personaId);

        static void RunFramesUntil(Func<bool> done, string what)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(clock.Elapsed.TotalSeconds < 60, what);
                PlayerLoop.RunFrame();
                System.Threading.Thread.Sleep(1);
            }
        }

        /// <summary>
        /// A persona's saved user on this device, last played at the given time.
        /// </summary>
        static void SaveUser(strange.extensions.injector.api.IInjectionBinder binder, string personaId, DateTime lastPlayed)
        {
            var user = new User();
            user.NamedDates[DateConflictResolutionLogic.HighestValueInUtcTimestampFormat.ToString()] = new Dictionary<string, long>
            {
                { "ND-" + (int)NamedDates.LastPvpGamePlayed, new DateTimeOffset(lastPlayed).ToUnixTimeSeconds() }
            };
            GenericProtobufPersister<User>.GetInstance(Path.DirectorySeparatorChar + personaId + Path.DirectorySeparatorChar + "User",
                binder.GetInstance<FileSystem>(), binder.GetInstance<ISerializationPlatform>(), binder.GetInstance<ChannelLogger>()).Write(user);
        }

        [Fact]
        public void A_conflicting_persona_is_offered_with_its_saved_data_and_choosing_it_changes_the_identity()
        {
            using (var app = new RunningApp(AppStartStage.SceneLoaded))
            {
                var binder = app.Binder;
                // The start has set the social side up by the time it asks for the age.
                RunFramesUntil(() => UnityEngine.Object.FindObjectOfType<AgeSliderView>() != null, "the age gate is shown");
                var social = binder.GetInstance<SocialService>();
                string local = binder.GetInstance<IdentityProvider>().GetIdentity();
                bool identityChanged = false;
                binder.GetInstance<IdentityChangedSignal>().AddListener(() => identityChanged = true);
                SaveUser(binder, local, new DateTime(2026, 1, 2, 0, 0, 0, DateTimeKind.Utc));
                SaveUser(binder, OtherPersona, new DateTime(2025, 6, 7, 0, 0, 0, DateTimeKind.Utc));

                // Another anonymous persona of the player, named as the SDK names a new persona.
                NimbleStub_addUser(OtherPersona, "Player" + OtherPersona);
                NimbleStub_raisePersonaConflict(OtherPersona);
                RunFramesUntil(social.HasConflictedIds, "the conflict is reported");
                social.SetAllowIdentityReconciliationScreen(true);
                social.ShowIdentityReconciliationScreen();
                RunFramesUntil(() => UnityEngine.Object.FindObjectsOfType<IdentityReconciliationEntryView>().Length == 2, "both profiles are offered");

                // The player's choice, once the screen is up: the other profile, then load it, then confirm.
                PlayerLoop.RunFrame();
                IdentityReconciliationEntryView[] entries = UnityEngine.Object.FindObjectsOfType<IdentityReconciliationEntryView>();
                Assert.Equal(new[] { local, OtherPersona }, Array.ConvertAll(entries, entry => entry.IdentityData.GetPersonaID()));
                // A name the SDK gave is shown as the profile's number.
                Assert.Equal("Profile 2", entries[1].IdentityData.GetDisplayName());
                entries[1].AcceptIdentityButton.onClick.Invoke();
                Assert.True(entries[1].OnSelectedIcon.activeSelf);
                UnityEngine.Object.FindObjectOfType<IdentityReconciliationMenuView>().LoadProfileButton.onClick.Invoke();
                RunFramesUntil(() => UnityEngine.Object.FindObjectOfType<IdentityReconciliationConfirmationMenuView>() != null, "the choice is to be confirmed");
                PlayerLoop.RunFrame();
                UnityEngine.Object.FindObjectOfType<IdentityReconciliationConfirmationMenuView>().ConfirmButton.onClick.Invoke();

                RunFramesUntil(() => identityChanged, "the identity changed");
                RunFramesUntil(() => IxlaRiaWrapper.Instance.NimbleNexus.GetPersona().personaId == OtherPersona, "the SDK signed the chosen persona in");
            }
        }
    }
}
