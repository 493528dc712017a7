/*
 * Builds the StrangeIoC context for the social layer. It swaps in a signal-driven command binder,
 * then registers singletons, view-to-mediator pairs and signal-to-command pairs, each group in
 * three layers: base bindings, client bindings from a subclass, then the sub-binders. Start
 * finishes the framework setup and fires StartSignal, whose command chain runs once.
 * SetResourceLoaderDelegates and SetLocalizerDelegates hand delegates to commands through their
 * bound signals. IxlaRiaDefaultContext is the concrete form with empty client bindings.
 */
using UnityEngine;
using strange.framework.api;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.impl;
using strange.extensions.context.api;
using System.Collections.Generic;
using BravoNor.Engine.Utilities;

namespace IxlaRia
{
    /// <summary>
    /// Payload-free signal that Start dispatches; its command binding is the context's startup
    /// chain.
    /// </summary>
    public class StartSignal : global::strange.extensions.signal.impl.Signal { }

    /// <summary>
    /// Subclasses supply the three client hooks; mapBindings calls each one right after the
    /// matching base group, so a client can rely on base bindings being present.
    /// </summary>
    public abstract class IxlaRiaContext : MVCSContext
    {
        protected abstract void BindClientInjectorBindings();
        protected abstract void BindClientMediatorBindings();
        protected abstract void BindClientCommandBindings();

        /// <summary>
        /// The flags overload passes StrangeIoC startup flags through to the base context; this one
        /// uses the base defaults.
        /// </summary>
        public IxlaRiaContext(MonoBehaviour view) : base(view)
        {
        }

        public IxlaRiaContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
        {
        }

        protected override void addCoreComponents()
        {
            base.addCoreComponents();
            // Unbinds first so the base's default command binder is replaced rather than bound
            // alongside it. SignalCommandBinder lets signals, not events, trigger the commands
            // bound in BindCommandBindings.
            injectionBinder.Unbind<ICommandBinder>();
            injectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();
        }

        public override IContext Start()
        {
            // base.Start() must come first because it runs the framework's binding setup,
            // mapBindings included, so StartSignal and its command binding exist before the signal
            // is fetched and dispatched.
            base.Start();
            StartSignal startSignal = injectionBinder.GetInstance<StartSignal>();
            startSignal.Dispatch();
            return this;
        }

        public void SetResourceLoaderDelegates(ResourceLoaderDelegates delegates)
        {
            // The signal is bound as a singleton, so the instance fetched here is the one the
            // command binder listens on, and SetupResourceLoaderCommand receives the delegates.
            // This only works once the bindings have been mapped.
            SetupResourceLoaderSignal SetupResourceLoaderSignal = injectionBinder.GetInstance<SetupResourceLoaderSignal>();
            SetupResourceLoaderSignal.Dispatch(delegates);
        }

        public void SetLocalizerDelegates(LocalizerDelegates delegates)
        {
            // Same pattern as SetResourceLoaderDelegates: the singleton signal carries the
            // delegates to SetupLocalizerCommand.
            SetupLocalizerSignal SetupLocalizerSignal = injectionBinder.GetInstance<SetupLocalizerSignal>();
            SetupLocalizerSignal.Dispatch(delegates);
        }

        protected override void mapBindings()
        {
            // Fetched once, so the same sub-binder instances take part in all three phases.
            List<BinderHelper> subBinders = GetSubBinders();

            // Injection bindings go first so that mediators and commands bound afterwards can be
            // injected with these types. Within each phase, the sub-binders run after the base and
            // client bindings, in list order.
            BindInjectorBindings();
            BindClientInjectorBindings();
            foreach (BinderHelper subBinder in subBinders)
                subBinder.BindInjections(injectionBinder);

            BindMediatorBindings();
            BindClientMediatorBindings();
            foreach (BinderHelper subBinder in subBinders)
                subBinder.BindMediators(mediationBinder);

            BindCommandBindings();
            BindClientCommandBindings();
            foreach (BinderHelper subBinder in subBinders)
                subBinder.BindCommands(commandBinder);


        }

        private void BindInjectorBindings()
        {
            // ToSingleton gives one shared instance per context, so every command and mediator
            // injected with, for example, IxlaRiaWrapper or a signal sees the same object and the
            // same listeners.
            injectionBinder.Bind<IxlaRiaWrapper>().ToSingleton();
            injectionBinder.Bind<CheatManager>().ToSingleton();
            injectionBinder.Bind<SetupResourceLoaderSignal>().ToSingleton();
            injectionBinder.Bind<SetupLocalizerSignal>().ToSingleton();
            injectionBinder.Bind<IxlaRiaLifecycleEventHandler>().ToSingleton();
            injectionBinder.Bind<AntConfig>().ToSingleton();
            // Interface-to-implementation mappings: consumers ask for the abstract type and get
            // the concrete singleton named in To.
            injectionBinder.Bind<NimbleTracking>().To<NimbleTrackingWrapper>().ToSingleton();
            injectionBinder.Bind<HasIdentityConflictSignal>().ToSingleton();
            injectionBinder.Bind<IdentityReconciliationController>().To<HeroesIdentityReconciliationController>().ToSingleton();
            injectionBinder.Bind<IdentitySettingsController>().ToSingleton();
            injectionBinder.Bind<LoginToFacebookSignalSuccessful>().ToSingleton();
            injectionBinder.Bind<LoginToFacebookSignalFailed>().ToSingleton();
            injectionBinder.Bind<LogoutFromFacebookSignal>().ToSingleton();
            injectionBinder.Bind<LogoutFromFacebookSignalSuccessful>().ToSingleton();
            injectionBinder.Bind<OnChatMessageReceivedSignal>().ToSingleton();
            injectionBinder.Bind<GoogleSignInSignal>().ToSingleton();
            injectionBinder.Bind<GoogleSignOutSignal>().ToSingleton();
            injectionBinder.Bind<GoogleUnlockAchievementSignal>().ToSingleton();
            injectionBinder.Bind<GoogleIncrementAchievementSignal>().ToSingleton();
            injectionBinder.Bind<GoogleShowAchievementsScreenSignal>().ToSingleton();

            injectionBinder.Bind<IScreenLoader>().To<ScreenLoader>().ToSingleton();
            injectionBinder.Bind<IResourceLoader>().To<ResourceLoader>().ToSingleton();
            injectionBinder.Bind<ILocalizer>().To<Localizer>().ToSingleton();

            // Commands that wait or time out, such as InitializeNimbleIdentityCommand, get their
            // coroutine runner through this binding.
            injectionBinder.Bind<IRoutineRunner>().To<CoroutineRunner>().ToSingleton();

            injectionBinder.Bind<PlayerNameValidatorService>().ToSingleton();
            injectionBinder.Bind<FacebookNameValidatorService>().ToSingleton();
            injectionBinder.Bind<PlayerChatValidatorService>().ToSingleton();

            injectionBinder.Bind<SocialButtonController>().ToSingleton();
            injectionBinder.Bind<NameEntryController>().ToSingleton();
            injectionBinder.Bind<FriendsMenuController>().ToSingleton();
            injectionBinder.Bind<ChatWithFriendSignal>().ToSingleton();
            injectionBinder.Bind<PlayerChatController>().ToSingleton();
            injectionBinder.Bind<ToasterController>().ToSingleton();
            injectionBinder.Bind<OnChallengeStatusChangedSignal>().ToSingleton();
            injectionBinder.Bind<OnSentDirectChatMessageSignal>().ToSingleton();
            injectionBinder.Bind<OnChatUnreadMessageCountChangedSignal>().ToSingleton();

            injectionBinder.Bind<ChallengeManager>().ToSingleton();
            injectionBinder.Bind<ChallengeAcceptSignal>().ToSingleton();
            injectionBinder.Bind<ChallengeDeclineSignal>().ToSingleton();
            injectionBinder.Bind<ChallengeInviteSignal>().ToSingleton();
            injectionBinder.Bind<ChallengeAutoDeclineSignal>().ToSingleton();
            injectionBinder.Bind<IxlaRiaUser>().ToSingleton();
            injectionBinder.Bind<UserPresenceMap>().ToSingleton();

            injectionBinder.Bind<ChallengeShowScreenSignal>().ToSingleton();
            injectionBinder.Bind<ChallengeScreenVisibleSignal>().ToSingleton();
            injectionBinder.Bind<ChallengeReadyForPlaySignal>().ToSingleton();
            injectionBinder.Bind<ChallengeGetReadyForPlaySignal>().ToSingleton();
            injectionBinder.Bind<ChallengeSetLocalMetadataSignal>().ToSingleton();
            injectionBinder.Bind<ChallengeClearSignal>().ToSingleton();
            injectionBinder.Bind<ScreenViewLoadedSignal>().ToSingleton();
        }

        private void BindMediatorBindings()
        {
            // StrangeIoC creates the paired mediator for each of these views when the view
            // registers with the context.
            mediationBinder.Bind<SocialButtonView>().To<SocialButtonMediator>();
            mediationBinder.Bind<NotConnectedView>().To<NotConnectedMediator>();
            mediationBinder.Bind<NameEntryView>().To<NameEntryMediator>();
            mediationBinder.Bind<ToasterView>().To<ToastViewMediator>();
            mediationBinder.Bind<ChallengeMenuView>().To<ChallengeMenuMediator>();
        }

        private void BindCommandBindings()
        {
            // Every command in this chain runs when StartSignal fires. Once() removes the binding
            // after the first dispatch, so firing StartSignal again does not rerun the setup. No
            // InSequence call is made, so a command that retains itself does not hold back the
            // next one.
            commandBinder.Bind<StartSignal>().To<SetupDefaultResourceLoaderCommand>().To<SetupDefaultLocalizerCommand>().To<SetupAntViewRootCommand>().To<SetupIxlaRiaAppEventHandlerCommand>().To<SetupIxlaRiaIdentityComponentCommand>().To<SetupCheatManagerCommand>().To<ActivateGoogleSocialPlatformCommand>().Once();
            // Unlike the startup chain, these bindings stay in place and run their command on
            // every dispatch.
            commandBinder.Bind<SetupIxlaRiaSocialComponentsSignal>().To<SetupIxlaRiaSocialComponentsCommand>();
            commandBinder.Bind<SetupIxlaRiaDisabledSocialComponentsSignal>().To<SetupIxlaRiaDisabledSocialComponentsCommand>();
            commandBinder.Bind<OnApplicationPausedSignal>().To<OnApplicationPausedCommand>();
            commandBinder.Bind<OnApplicationResumedSignal>().To<OnApplicationResumedCommand>();
            commandBinder.Bind<OnApplicationQuitSignal>().To<OnApplicationQuitCommand>();

            commandBinder.Bind<StartFetchFacebookInfoSignal>().To<StartFetchFacebookInfoCommand>();
            commandBinder.Bind<InvalidateFacebookInfoSignal>().To<InvalidateFacebookInfoCommand>();
            commandBinder.Bind<FetchFacebookUserInfoSignal>().To<FetchFacebookUserInfoCommand>();
            commandBinder.Bind<FetchFacebookFriendsInfoSignal>().To<FetchFacebookFriendsInfoCommand>();
            commandBinder.Bind<FetchFacebookUserInfoSucceededSignal>().To<ProcessFBUserInfoCommand>();
            commandBinder.Bind<FetchFacebookFriendsInfoSucceededSignal>().To<ProcessFBFriendsInfoCommand>();
            commandBinder.Bind<FetchInboundFriendInvitesSignal>().To<FetchFriendInboundInvitesCommand>();
            commandBinder.Bind<FetchFriendsAndSubscribeToPresenceSignal>().To<FetchFriendsSubscribePresenceCommand>();

            commandBinder.Bind<BroadcastPlayerPresenceStatusSignal>().To<BroadcastPlayerPresenceStatusCommand>();
            commandBinder.Bind<BroadcastLastPlayerPresenceStatusSignal>().To<BroadcastLastPlayerPresenceStatusCommand>();

            commandBinder.Bind<InitiateRefetchOfSocialDataSignal>().To<BootstrapDoneCommand>();

            commandBinder.Bind<CheckNetworkConnectivitySignal>().To<CheckNetworkConnectivityCommand>();
            commandBinder.Bind<ShowNetworkNotAvailableScreenSignal>().To<ShowNetworkNotAvailableScreenCommand>();

            commandBinder.Bind<ShowNameEntryScreenSignal>().To<ShowNameEntryScreenCommand>();

            // These bindings let SetResourceLoaderDelegates and SetLocalizerDelegates reach their
            // commands with the delegates as the payload.
            commandBinder.Bind<SetupResourceLoaderSignal>().To<SetupResourceLoaderCommand>();
            commandBinder.Bind<SetupLocalizerSignal>().To<SetupLocalizerCommand>();

            commandBinder.Bind<ShowSocialButtonSignal>().To<ShowSocialButtonCommand>();
            commandBinder.Bind<HideSocialButtonSignal>().To<HideSocialButtonCommand>();

            commandBinder.Bind<LoginToFacebookSignal>().To<LoginToFacebookCommand>();
            commandBinder.Bind<LogoutFromFacebookSignal>().To<LogoutFromFacebookCommand>();

            commandBinder.Bind<OnChatMessageReceivedSignal>().To<ChatEventRecordRecievedCommand>();
            commandBinder.Bind<OnSentDirectChatMessageSignal>().To<ChatMessageSentCommand>();
            commandBinder.Bind<OnChatUnreadMessageCountChangedSignal>().To<ChatLogUnreadMessageCountChangedCommand>();
            commandBinder.Bind<ChatWithFriendSignal>().To<MessageFriendCommand>();

            commandBinder.Bind<OnChallengeMessageRecievedSignal>().To<ChallengeEventRecordRecievedCommand>();
            commandBinder.Bind<ShowToasterViewSignal>().To<ShowToasterViewCommand>();
            commandBinder.Bind<OnChallengeStatusChangedSignal>().To<ChallengeSendNimbleTelemetryCommand>();
            commandBinder.Bind<ChallengeAcceptSignal>().To<ChallengeAcceptCommand>();
            commandBinder.Bind<ChallengeDeclineSignal>().To<ChallengeDeclineCommand>();
            commandBinder.Bind<ChallengeInviteSignal>().To<ChallengeInviteCommand>();
            commandBinder.Bind<ChallengeAutoDeclineSignal>().To<ChallengeAutoDeclineCommand>();

            commandBinder.Bind<ChallengeShowScreenSignal>().To<ChallengeShowScreenCommand>();
            commandBinder.Bind<ChallengeSetLocalMetadataSignal>().To<ChallengeSetLocalMetadataCommand>();
            commandBinder.Bind<ChallengeClearSignal>().To<ChallengeClearCommand>();

            commandBinder.Bind<CachePlayerIdentitySignal>().To<CachePlayerIdentityCommand>();
        }

        /// <summary>
        /// Builds a new list on each call; the list order is the order in which every phase applies
        /// the sub-binders.
        /// </summary>
        List<BinderHelper> GetSubBinders()
        {
            return new List<BinderHelper>() { 
                new BootstrapBinder(),
                new IdentityBinders(),
                new SecondaryAuthenticatorBinder(),
                new IxlaRiaTelemetryBinders(),
                new FriendBinder(),
                new ReconnectBinder(),
                new InvalidatePlayerDataBinders(),
                new MessagingServiceBinder(),
                new GoogleBinder()
            };
        }
    }

    /// <summary>
    /// Concrete context for hosts with no extra bindings; a host that needs its own bindings
    /// subclasses IxlaRiaContext and fills in the three hooks instead.
    /// </summary>
    public class IxlaRiaDefaultContext : IxlaRiaContext
    {
        public IxlaRiaDefaultContext(MonoBehaviour view) : base(view)
        {
        }

        public IxlaRiaDefaultContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
        {
        }

        protected override void BindClientCommandBindings()
        {
            // no-op
        }

        protected override void BindClientInjectorBindings()
        {
            // no-op
        }

        protected override void BindClientMediatorBindings() 
        {
            // no-op
        }
    }
}
