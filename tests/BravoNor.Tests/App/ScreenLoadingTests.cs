using System;
using BravoNor.Common;
using strange.extensions.injector.api;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests.App
{
    /// <summary>
    /// A screen request made by the screen request factory, loaded by the strategies the screen
    /// loader gets from its strategy factory.
    /// </summary>
    public class ScreenLoadingTests
    {
        /// <summary>
        /// The field initializer runs before the constructor, so the constructor's bindings are
        /// added to the app's bindings.
        /// </summary>
        readonly IInjectionBinder Binder = AppBindings.Create();
        readonly ScreenRequestFactory Requests;
        readonly ScreenLoadingStrategyFactory Strategies;
        readonly ResourceInstantiator Instantiator;

        public ScreenLoadingTests()
        {
            Binder.Bind<GameObjectInstantiator>().To<BravoNor.UI.SimpleUnityGameObjectInstantiator>().ToSingleton();
            Binder.Bind<ResourceInstantiator>().To<UnityResourceInstantiator>().ToSingleton();
            Binder.Bind<ObjectLifecycleManager>().To<UnityObjectLifecycleManager>().ToSingleton();
            Binder.Bind<ScreenTransitionViewFactory>().ToSingleton();
            Binder.Bind<YesLoadFinishedSignal>().ToSingleton();
            Binder.Bind<NoLoadFinishedSignal>().ToSingleton();
            Binder.Bind<ScreenLoadingStrategyFactory>().ToSingleton();
            Binder.Bind<ScreenRequestFactory>().ToSingleton();
            // This has no ToSingleton, so every Request builds a fresh screen.
            Binder.Bind<PrefabListLoadableScreen>();
            Requests = Binder.GetInstance<ScreenRequestFactory>();
            Strategies = Binder.GetInstance<ScreenLoadingStrategyFactory>();
            Instantiator = Binder.GetInstance<ResourceInstantiator>();
        }

        ScreenRequest Request(params string[] prefabPaths)
        {
            var screen = Binder.GetInstance<PrefabListLoadableScreen>();
            screen.Name = "TestScreen";
            screen.PrefabPaths.AddRange(prefabPaths);
            return Requests.CreateScreen(screen);
        }

        [Fact]
        public void A_blocking_load_builds_the_screen_calls_back_when_ready_and_reports_on_the_load_signal()
        {
            // A screen with no prefab paths still loads and gets a root object named after the
            // screen.
            var request = Request();
            ScreenRequest loaded = null, notLoaded = null;
            Binder.GetInstance<YesLoadFinishedSignal>().AddListener(r => loaded = r);
            Binder.GetInstance<NoLoadFinishedSignal>().AddListener(r => notLoaded = r);
            var calledBack = false;

            var strategy = Strategies.CreateBlockingLoader();
            strategy.Load(request, Instantiator, () => calledBack = true);
            // Load does not fire the finished signal itself. It fires only when dispatched here.
            strategy.DispatchLoadStrategyFinishedSignal();

            Assert.True(calledBack);
            Assert.False(request.NeedsToLoad);
            Assert.Equal("TestScreen", request.RootGameObject.name);
            Assert.Same(request, loaded);
            Assert.Null(notLoaded);

            // The no-load strategy reports the same request on the other signal.
            var noLoad = Strategies.CreateNoLoader();
            noLoad.Load(request, Instantiator, () => { });
            noLoad.DispatchLoadStrategyFinishedSignal();
            Assert.Same(request, notLoaded);
        }

        [Fact]
        public void A_screen_whose_prefab_is_missing_fails_to_load()
        {
            var request = Request("Prefabs/UI/NoSuchScreen");

            // Assert.Throws matches the exact type, so the loader must throw Exception itself, not
            // a subclass.
            Assert.Throws<Exception>(() => Strategies.CreateBlockingLoader().Load(request, Instantiator, () => { }));
        }
    }
}
