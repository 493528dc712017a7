/*
 * Registers the deck editor, hero selection and collection screen bindings with the injection,
 * mediation and command binders. Bindings marked ToSingleton().CrossContext() give one instance
 * that other contexts also see. Plain To bindings create a new instance for each injection.
 */
using BravoNor.Cheats;
using BravoNor.Game;
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using BravoNor.UI;
using BravoNor.DeckEditor;
using BravoNor.Application;
using BravoNor.Cheats;
using BravoNor.HeroSelect;
using BravoNor.CollectionScreen;

namespace BravoNor.Common
{
	public class TeamBuilderBinder : MvcsContextBinder
	{
		public TeamBuilderBinder ()
		{
		}

		/// <summary>
		/// Returns a new binder on every call, not a shared instance.
		/// </summary>
		public static TeamBuilderBinder GetInstance()
		{
			return new TeamBuilderBinder();
		}

		public override void BindInjections (IInjectionBinder binder)
		{
			/// -- Do Bindings here that you don't want to transition with the event
			binder.Bind<DeckEditorLoadableScreen>().To<DeckEditorLoadableScreen>();
            binder.Bind<SelectHeroForNewDeckLoadableScreen>().To<SelectHeroForNewDeckLoadableScreen>();
			// One instance each, shared with other contexts as well.
			binder.Bind<DeckThemeProvider>().ToSingleton().CrossContext();
			binder.Bind<AffinityCalculator>().ToSingleton().CrossContext();
			binder.Bind<AutoDeckBuilder>().ToSingleton().CrossContext();
			binder.Bind<DeckThemeLoaderInterface>().To<UnityDeckThemeLoader>().ToSingleton().CrossContext();
			binder.Bind<ShowDeckEditorFtueSignal>().ToSingleton().CrossContext();
            binder.Bind<DeckEditorController>().To<DeckEditorController>();
			binder.Bind<DeckEditorFtueFromScriptController>().To<DeckEditorFtueFromScriptController>();
			binder.Bind<CollectionScreenController>().To<CollectionScreenController>();
            binder.Bind<CardScreenCardCountHolder>().To<CardScreenCardCountHolder>();			
			binder.Bind<DeckEditorCardViewHolder>().To<DeckEditorCardViewHolder>();
			// Fully qualified to bind the validator type from the Core DeckEditor namespace.
			binder.Bind<BravoNor.Core.DeckEditor.DeckEditorDeckValidator>().ToSingleton().CrossContext();
			binder.Bind<LockedItemSignal>().ToSingleton().CrossContext();
			// Singleton only within this context, because it has no CrossContext.
			binder.Bind<ShowSuperpowerStackScreenSignal>().ToSingleton();
			binder.Bind<PlayerDeckDeckEditorDataProvider>().To<PlayerDeckDeckEditorDataProvider>();
			binder.Bind<BravoNor.DeckEditor.Ftue.FtueDeckEditorDataProvider>().To<BravoNor.DeckEditor.Ftue.FtueDeckEditorDataProvider>();
			binder.Bind<CollectionScreenDataProvider>().To<CollectionScreenDataProvider>();
			binder.Bind<CardTextSearch>().ToSingleton().CrossContext();
		}
        

        /// <summary>
        /// Each view type listed here gets its mediator when that view is registered with the
        /// context.
        /// </summary>
        public override void BindMediators (IMediationBinder mediationBinder)
		{
			///-- Bindings for mediators here
			mediationBinder.Bind<BravoNor.DeckEditor.Selector.DeckSelectorContentView>().To<BravoNor.DeckEditor.Selector.DeckSelectorContentMediator>();
			mediationBinder.Bind<DeleteTeamConfirmScreenView>().To<DeleteTeamConfirmScreenViewMediator>();
			mediationBinder.Bind<DeckEditorInstantiatingView>().To<DeckEditorInstantiatingViewMediator>();
			mediationBinder.Bind<SelectHeroForNewDeckScreenView>().To<SelectHeroForNewDeckScreenViewMediator>();
			mediationBinder.Bind<CollectionButtonView>().To<CollectionButtonViewMediator>();
        }

		/// <summary>
		/// Dispatching each signal runs a new instance of its bound command.
		/// </summary>
		public override void BindCommands(ICommandBinder commandBinder)
		{
			///-- Bindings for commands here
			commandBinder.Bind<BravoNor.DeckEditor.Selector.ShowDeckSelectorScreenSignal>().To<BravoNor.DeckEditor.Selector.ShowDeckSelectorScreenCommand>();
			commandBinder.Bind<ShowDeckEditorForActiveDeckSignal>().To<ShowDeckEditorForActiveDeckCommand>();
			commandBinder.Bind<ShowDeckSelectorForActiveDeckSignal>().To<ShowDeckSelectorForActiveDeckCommand>();
			commandBinder.Bind<ShowDeckEditorForPlayerDeckSignal>().To<ShowDeckEditorForPlayerDeckCommand>();
			commandBinder.Bind<ShowDeckEditorSignal>().To<ShowDeckEditorCommand>();
			commandBinder.Bind<ShowSelectHeroForNewDeckScreenSignal>().To<ShowSelectHeroForNewDeckScreenCommand>();
			// This signal and LockedItemSignal are also bound as singletons in BindInjections. The
			// injected instance is then the one whose dispatch runs the command.
			commandBinder.Bind<ShowDeckEditorFtueSignal>().To<ShowDeckEditorFtueCommand>();
			commandBinder.Bind<LockedItemSignal>().To<ShowLockedItemToastCommand>();
			commandBinder.Bind<ShowCollectionScreenSignal>().To<ShowCollectionScreenCommand>();
		}
	}
}
