/*
 * At registration, instantiates the card screen prefab under the configured parent and creates a
 * controller of the type named in the config through the injection binder. It then hands the
 * controller the view and config, starts its extra loads and subscribes it to the transition and
 * interactive signals. OnRemove forwards removal to the controller and drops the reference.
 */
using strange.extensions.context.impl;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.DeckEditor
{
	public class DeckEditorInstantiatingViewMediator : Mediator
	{
		protected CardScreenView CardScreenView;
		protected CardScreenController CardScreenController;

		[Inject]
		public DeckEditorInstantiatingView DeckEditorInstantiatingView { private get; set; }

		[Inject]
		public GameObjectInstantiator GameObjectInstantiator { private get; set; }

		[Inject]
		public strange.extensions.injector.api.IInjectionBinder InstanceFactory { private get; set; }

		public override void OnRegister()
		{
			// Instantiate the prefab directly
			var cardScreenGameObject = GameObjectInstantiator.InstantiatePrefabWithoutContextAdd(DeckEditorInstantiatingView.DeckEditorPrefab.gameObject, DeckEditorInstantiatingView.DeckEditorParent.gameObject);
			CardScreenView = cardScreenGameObject.GetComponent<CardScreenView>();

			// Instantiate the new CardScreenController and add it to the CardScreenView
			CardScreenController = (CardScreenController)InstanceFactory.GetInstance(DeckEditorInstantiatingView.CardScreenConfig.DeckEditorControllerType);
			// The view must be set before the extra loads start, since they run against it.
			CardScreenController.SetDeckEditorView(CardScreenView, DeckEditorInstantiatingView, DeckEditorInstantiatingView.CardScreenConfig);
			
			//Perform additional preloads and register for a signal that they've completed
			CardScreenController.PerformAdditionalResourceLoadsAndSignalWhenDone(DeckEditorInstantiatingView.OnDeckEditorLoadedSignal);
			// AddOnce means the fully-loaded handler runs on the first transition only, while the
			// interactive handler runs on every dispatch.
			DeckEditorInstantiatingView.OnTransitionFinishedSignal.AddOnce(CardScreenController.OnFullyLoadedAndVisible);
			DeckEditorInstantiatingView.OnScreenInteractiveSignal.AddListener(CardScreenController.OnScreenInteractive);
		}

		public override void OnRemove()
		{
			CardScreenController.OnRemove();
			CardScreenController = null;
		}
	}
}
