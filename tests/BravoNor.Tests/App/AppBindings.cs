using BravoNor.Application;
using BravoNor.Cheats;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Utilities;
using BravoNor.Game;
using BravoNor.Utilities;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using UnityEngine;

namespace BravoNor.Tests.App
{
    /// <summary>
    /// An injector with the app's logging, resource and file services bound as the application
    /// binder binds them.
    /// </summary>
    internal static class AppBindings
    {
        public static IInjectionBinder Create()
        {
            IInjectionBinder binder = InjectorUtil.CreateInjector().binder;
            // The binder is bound to itself, so classes that inject IInjectionBinder get this same
            // binder.
            binder.Bind<IInjectionBinder>().ToValue(binder);
            // The context view is a GameObject bound under the name ContextKeys.CONTEXT_VIEW. Only
            // injections asking for that name receive it.
            binder.Bind<GameObject>().ToValue(new GameObject("ContextView")).ToName(ContextKeys.CONTEXT_VIEW);
            binder.Bind<BravoNor.Application.Logger>().To<UnityLogger>().ToSingleton();
            binder.Bind<ChannelLoggerHistory>().ToSingleton();
            binder.Bind<TimeProvider>().To<UnityTimeProvider>().ToSingleton();
            binder.Bind<PlayerPrefsProvider>().To<UnityPlayerPrefsProvider>().ToSingleton();
            binder.Bind<ChannelLogger>().To<UnityChannelLogger>().ToSingleton();
            // The scheduler is a component, so it is added to a GameObject here and bound as that
            // one value.
            binder.Bind<AsyncScheduler>().ToValue(new GameObject("Scheduler").AddComponent<AsyncSchedulerComponent>());
            binder.Bind<DebugConfig>().To<NoCheatsConfig>().ToSingleton();
            binder.Bind<ResourceLoader>().To<UnityResourceLoader>().ToSingleton();
            binder.Bind<FileSystem>().To<FileSystemImpl>().ToSingleton();
            binder.Bind<StringLoader>().To<ResourceStringLoader>().ToSingleton();
            binder.Bind<JsonClassDeserializationWrapper>().ToSingleton();
            return binder;
        }
    }
}
