using System;
using System.Collections.Generic;
using System.Reflection;
using BravoNor.AgeGate;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using BravoNor.Identity;
using BravoNor.LocalDataStore;
using BravoNor.Matchmaking;
using BravoNor.PushNotifications;
using BravoNor.Social;
using BravoNor.Tests.App;
using BravoNor.Tests.Networking;
using BravoNor.Utilities;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace BravoNor.Tests.Application
{
    /// <summary>
    /// The age gate as AgeGateBinder binds it: the slider and accept-button mediators record the
    /// answered age through the age service, the age persists in the player's data, and the
    /// compliance it gives turns push notifications and the first login offer on or off.
    /// </summary>
    [Collection("NimbleSdk")]
    public class AgeGateTests
    {
        /// <summary>
        /// The screen stack, server sync, social UI and push SDK edges: calls are kept, none is
        /// kill-switched or in conflict.
        /// </summary>
        public class Edge : DispatchProxy
        {
            public readonly List<KeyValuePair<string, object[]>> Calls = new List<KeyValuePair<string, object[]>>();

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                Calls.Add(new KeyValuePair<string, object[]>(targetMethod.Name, args));
                return targetMethod.ReturnType.IsValueType && targetMethod.ReturnType != typeof(void) ? Activator.CreateInstance(targetMethod.ReturnType) : null;
            }
        }

        static T Bind<T>(IInjectionBinder binder) where T : class
        {
            T edge = DispatchProxy.Create<T, Edge>();
            binder.Bind<T>().ToValue(edge);
            return edge;
        }

        [Theory]
        [InlineData(10, false)]
        [InlineData(30, true)]
        public void TheAnsweredAgeIsKeptAndAnUnderAgeAnswerTurnsOffPushAndTheLoginOffer(int age, bool compliant)
        {
            IInjectionBinder binder = AppBindings.Create();
            binder.Bind<LocaleProvider>().ToValue(HardCodedLocaleProvider.GetEnUsLocaleProvider());
            binder.Bind<ILanguageCodeCorrector>().To<LanguageCodeCorrector>().ToSingleton();
            binder.Bind<FilePaths>().ToSingleton();
            binder.Bind<ISerializationPlatform>().ToValue(new ModelSerializationPlatform(new BitSmasher()));
            var identity = new IdentityProvider();
            identity.SetIdentity("age-" + Guid.NewGuid().ToString("N"), "age-token");
            binder.Bind<IdentityProvider>().ToValue(identity);
            binder.Bind<PlayerDataStoreLocator>().ToSingleton();
            binder.Bind<UserPersister>().ToSingleton();
            binder.Bind<UserDeltaPersister>().ToSingleton();
            binder.Bind<UserDeltaHolder>().ToSingleton();
            binder.Bind<UserMigrationUtil>().ToSingleton();
            binder.Bind<UserService>().To<LocalUserService>().ToSingleton();
            binder.GetInstance<UserService>().LoadUser();
            binder.Bind<DateTimeFactory>().To<SystemDateTimeFactory>().ToSingleton();
            binder.Bind<IRoutineRunner>().ToValue(new FrameLoop());
            binder.Bind<IActionRouter>().To<MainThreadActionRouter>().ToSingleton();
            binder.Bind<HeroesNimbleApplicationEnvironmentFactory>().To<HeroesNimbleApplicationEnvironmentFactoryImpl>();
            binder.Bind<NimbleTelemetry>().To<NimbleTelemetryWrapper>().ToSingleton();
            LocalDataBinder.GetInstance().BindInjections(binder);
            NotificationsBinder.GetInstance().BindInjections(binder);
            AgeGateBinder.GetInstance().BindInjections(binder);
            binder.Bind<BlockingDialogDismissedSignal>().ToSingleton();
            binder.Bind<ShowInitialLoginPromptSignal>().ToSingleton();
            binder.Bind<SocialIdentityReconciliationSignal>().ToSingleton();
            binder.Bind<OfferInitialLoginCommand>();
            var screens = (Edge)(object)Bind<ScreenLoader>(binder);
            Bind<ISyncCoordinator>(binder);
            Bind<SocialService>(binder);
            var push = (Edge)(object)Bind<NimblePush>(binder);
            var mediation = new MediationBinder { injectionBinder = binder };
            AgeGateBinder.GetInstance().BindMediators(mediation);

            var accept = new GameObject("Accept").AddComponent<AgeAcceptButtonView>();
            accept.Button = accept.gameObject.AddComponent<Button>();
            var sliderObject = new GameObject("Slider");
            sliderObject.AddComponent<Slider>();
            var slider = sliderObject.AddComponent<AgeSliderView>();
            mediation.Trigger(MediationEvent.AWAKE, accept);
            mediation.Trigger(MediationEvent.AWAKE, slider);
            Assert.False(accept.Button.interactable);
            bool dismissed = false;
            binder.GetInstance<BlockingDialogDismissedSignal>().AddListener(() => dismissed = true);
            slider.HandleSliderChanged(age + 0.7f);
            accept.HandleButtonPress();
            Assert.True(dismissed);
            Assert.Contains(screens.Calls, call => call.Key == "PopScreen");

            // Read back from disk by a fresh service: the age and the compliance it gave.
            binder.GetInstance<UserService>().LoadUser();
            AgeValidationService ages = binder.GetInstance<AgeValidationService>();
            Assert.True(ages.HasEnteredAge());
            Assert.Equal(age, ages.GetAge());
            Assert.Equal(compliant, binder.GetInstance<LocalDataPersister>().LoadOrCreate().IsAgeCompliant);
            Assert.Equal(compliant, ages.IsAgeCompliant());

            binder.GetInstance<PushNotificationService>().StartService();
            Assert.Equal(compliant, (bool)push.Calls[0].Value[3]);
            bool offered = false;
            binder.GetInstance<ShowInitialLoginPromptSignal>().AddListener(done => offered = true);
            binder.GetInstance<OfferInitialLoginCommand>().Execute();
            Assert.Equal(compliant, offered);
        }
    }
}
