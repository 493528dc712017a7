using System.IO;
using BravoNor.AgeGate;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.LocalDataStore;
using BravoNor.Social;
using BravoNor.Tests.Collection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace BravoNor.Tests.Application
{
    /// <summary>
    /// The age gate of the app's start on a new device, answered under age: the age is kept in the player's
    /// data without the compliance that turns push notifications and the first login offer on.
    /// </summary>
    [Collection(AppStartFirst.Collection)]
    public class AgeGateTests
    {
        [Fact]
        public void An_under_age_answer_is_kept_without_compliance_and_the_start_runs_on_without_the_login_offer()
        {
            // With social on, the start offers a compliant new player the sign-in (Prefabs/UI/InitialLoginPrompt)
            // before it hides the init screen.
            string configFile = RunningApp.WriteSocialOnConfig();
            using (var app = new RunningApp(AppStartStage.AgeGateShown, "--config", configFile))
            {
                File.Delete(configFile);
                bool hidden = false;
                app.Get<HideInitScreenSignal>().AddListener(() => hidden = true);
                Object.FindObjectOfType<AgeSliderView>().GetComponent<Slider>().value = 10;
                RunningApp.Tap(Object.FindObjectOfType<AgeAcceptButtonView>().gameObject);
                Assert.True(RunningApp.RunFramesUntil(() => hidden, 60), "the start ran to HideInitScreen");
                Assert.Null(Object.FindObjectOfType<InitialLoginPromptView>());

                // Read back from disk: the age, and the compliance it gave, which push notifications read.
                app.Get<UserService>().LoadUser();
                AgeValidationService ages = app.Get<AgeValidationService>();
                Assert.Equal(10, ages.GetAge());
                Assert.False(ages.IsAgeCompliant());
                Assert.False(app.Get<LocalDataPersister>().LoadOrCreate().IsAgeCompliant);
            }
        }
    }
}
