/*
 * Registers crafting bindings: one CraftBroker instance shared across contexts, and
 * CraftCardCommand run in sequence for each CraftCardSignal dispatch.
 */
using BravoNor.Application;

namespace BravoNor.Crafting
{
    public class CraftingBinder : MvcsContextBinder
    {
        #region MvcsContextBinder

        public static CraftingBinder GetInstance()
        {
            // Each call builds a new binder; no instance is cached.
            return new CraftingBinder();
        }

        public override void BindInjections(global::strange.extensions.injector.api.IInjectionBinder injectionBinder)
        {
            injectionBinder.Bind<CraftBroker>().ToSingleton().CrossContext();
        }

        public override void BindCommands(global::strange.extensions.command.api.ICommandBinder commandBinder)
        {
            commandBinder.Bind<CraftCardSignal>().To<CraftCardCommand>().InSequence();
        }

        #endregion
    }
}
