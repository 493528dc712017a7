using System;
using System.Diagnostics;
using System.Threading;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using BravoNor.Identity;
using IxlaRia;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;
using Xunit;

namespace BravoNor.Tests.Application
{
    /// <summary>
    /// Sign-in at start: the start step UpdateIdentityCommand asks for the identity
    /// (TryFindIdentitySignal), the finder answers with the persona the platform SDK signed in,
    /// and the identity provider keeps it. Bound as IdentityBinder binds them.
    /// </summary>
    [Collection("NimbleSdk")]
    public class SignInTests
    {
        class StartSignal : Signal { }

        [Fact]
        public void StartSequenceSignInGivesTheSdkPersonaAsIdentity()
        {
            IInjectionBinder binder = InjectorUtil.CreateInjector().binder;
            binder.Bind<IInjectionBinder>().ToValue(binder);
            var commands = new SignalCommandBinder { injectionBinder = binder };
            binder.Bind<ChannelLogger>().ToValue(new NullLogger());
            binder.Bind<NimbleNexus>().To<NimbleNexusWrapper>();
            // One singleton serves as both the identity finder and the token provider, so the
            // token checked at the end comes from the same instance that found the persona.
            binder.Bind<IdentityFinderService>().Bind<AuthTokenProvider>().To<NimbleIdentityFinderService>().ToSingleton();
            binder.Bind<IdentityProvider>().ToSingleton();
            binder.Bind<TryFindIdentitySignal>().ToSingleton();
            binder.Bind<StartSignal>().ToSingleton();
            commands.Bind<TryFindIdentitySignal>().To<TryFindIdentityCommand>();
            bool completed = false;
            commands.Bind<StartSignal>().To<UpdateIdentityCommand>()
                .OnCompletion(new ExecuteActionCommandBindingCompletionHandler(() => completed = true));

            NimbleNexus nexus = binder.GetInstance<NimbleNexus>();
            // The SDK is initialized before the start signal, so the finder has a signed-in
            // persona to answer with when the command asks.
            Assert.False(nexus.IsError(nexus.Initialize("start-sign-in-secret", resolver => { })));
            binder.GetInstance<StartSignal>().Dispatch();

            Stopwatch clock = Stopwatch.StartNew();
            // The command completes only after the SDK's callback, so the loop waits for it; the 5
            // s assertion turns a hang into a failed test.
            while (!completed)
            {
                Assert.True(clock.ElapsedMilliseconds < 5000, "sign-in never completed");
                // The SDK's answers are delivered only when the callback helper is pumped, so
                // without this call the loop would never see completion.
                NimbleBridge_CallbackHelper.Get().Update();
                Thread.Sleep(2);
            }
            IdentityProvider identity = binder.GetInstance<IdentityProvider>();
            Assert.True(identity.HasIdentity());
            // The identity is the persona id, while the token provider answers with the SDK's
            // access token.
            Assert.Equal(nexus.GetPersona().personaId, identity.GetIdentity());
            Assert.Equal(nexus.GetAccessToken(), binder.GetInstance<AuthTokenProvider>().GetCurrentAuthToken());
        }
    }
}
