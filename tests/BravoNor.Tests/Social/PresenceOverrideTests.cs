using System.Collections.Generic;
using System.Reflection;
using BravoNor.Engine;
using BravoNor.Social;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using Xunit;

namespace BravoNor.Tests.Social
{
    /// <summary>
    /// The presence a player shows while an override (such as being in a PvP game) holds it, through
    /// the set, override and clear commands as SocialBinder binds them.
    /// </summary>
    public class PresenceOverrideTests
    {
        /// <summary>
        /// The social service's presence side: what was broadcast, and the last status.
        /// </summary>
        public class PresenceRecorder : DispatchProxy
        {
            /// <summary>
            /// Every status passed to SetPresenceStatus, in call order. The asserts compare against
            /// this list, so a status held back by an override never appears here.
            /// </summary>
            public readonly List<string> Broadcast = new List<string>();

            /// <summary>
            /// Only the two presence members are answered. Any other call throws, so the test fails
            /// if the commands start using another member of the service.
            /// </summary>
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                switch (targetMethod.Name)
                {
                    case "SetPresenceStatus":
                        Broadcast.Add((string)args[0]);
                        return null;
                    case "GetPresenceStatusKey":
                        // The current status is the last one broadcast, or null before any
                        // broadcast.
                        return Broadcast.Count == 0 ? null : Broadcast[Broadcast.Count - 1];
                    default:
                        throw new System.NotSupportedException(targetMethod.Name);
                }
            }
        }

        [Fact]
        public void StatusesAskedForDuringAnOverrideWaitAndTheLatestIsShownWhenItClears()
        {
            var binder = new InjectionBinder();
            // The binder is bound to itself so that commands injecting IInjectionBinder resolve
            // this same binder.
            binder.Bind<IInjectionBinder>().ToValue(binder);
            binder.Bind<ChannelLogger>().ToValue(new NullLogger());
            SocialService service = DispatchProxy.Create<SocialService, PresenceRecorder>();
            // The proxy is both a SocialService and a PresenceRecorder. The cast goes through
            // object because the two types are unrelated at compile time.
            var broadcast = ((PresenceRecorder)(object)service).Broadcast;
            binder.Bind<SocialService>().ToValue(service);
            binder.Bind<SocialPresenceOverrideModel>().ToSingleton();
            binder.Bind<SetPresenceStatusSignal>().ToSingleton();
            binder.Bind<SetPresenceOverrideSignal>().ToSingleton();
            binder.Bind<ClearPresenceOverrideSignal>().ToSingleton();
            var commands = new SignalCommandBinder();
            // The command binder is injected before BindCommands so the commands it creates get
            // their dependencies from this binder.
            binder.injector.Inject(commands);
            SocialBinder.GetInstance().BindCommands(commands);

            binder.GetInstance<SetPresenceStatusSignal>().Dispatch(HeroesPresenceKey.LandingScreen);
            binder.GetInstance<SetPresenceOverrideSignal>().Dispatch(HeroesPresenceKey.GamePvp);
            // A second override does not replace the first one's saved status.
            binder.GetInstance<SetPresenceOverrideSignal>().Dispatch(HeroesPresenceKey.LandingScreen);
            binder.GetInstance<SetPresenceStatusSignal>().Dispatch(HeroesPresenceKey.DeckEditor);
            binder.GetInstance<SetPresenceStatusSignal>().Dispatch(HeroesPresenceKey.Store);
            // DeckEditor and Store were asked for while the override held, so neither has been
            // broadcast yet.
            Assert.Equal(new[] { "LandingScreen", "GamePvp" }, broadcast);

            binder.GetInstance<ClearPresenceOverrideSignal>().Dispatch();
            binder.GetInstance<SetPresenceStatusSignal>().Dispatch(HeroesPresenceKey.LandingScreen);
            // Clearing shows only the latest waiting status, Store. DeckEditor is dropped. After
            // the clear, LandingScreen is broadcast at once.
            Assert.Equal(new[] { "LandingScreen", "GamePvp", "Store", "LandingScreen" }, broadcast);
        }
    }
}
