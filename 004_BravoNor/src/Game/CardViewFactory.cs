/*
 * Builds card views asynchronously. Both shorter overloads end in the third. That one asks the
 * binder for a CardAssetsTask, configures it with the view configuration, card guid and a parent
 * used during creation, subscribes the caller's callback to its CompleteSignal, and returns the
 * load request from Start. The first overload uses a configuration with every part enabled; the
 * second uses the injected context root view as the parent.
 */
using BravoNor.Common;
using BravoNor.Game;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using UnityEngine;

namespace BravoNor.Game
{
    /// <summary>
    /// Factory class for snapping together pieces of card visuals.
    /// </summary>
    public class CardViewFactory
    {
        public CardViewFactory() { }

        /// <summary>
        /// Every flag is on, so callers that pass no configuration get all parts plus in-game
        /// effects.
        /// </summary>
        private static readonly CardViewConfiguration DefaultCardViewConfiguration = new CardViewConfiguration
        {
            Avatar = true,
            CardBack = true,
            Frame = true,
            Gravestone = true,
            InHandSprite = true,
            TargetIcon = true,
            InGameEffects = true
        };

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject RootView { private get; set; }

        [Inject]
        public IInjectionBinder Binder { private get; set; }

        public ResourceLoadRequest CreateCardAsync(int cardGuid, GameObject parentGameObjectDuringCreation,
            System.Action<CardView> onCardLoaded)
        {
            return CreateCardAsync(cardGuid, DefaultCardViewConfiguration, parentGameObjectDuringCreation, onCardLoaded);
        }

        public ResourceLoadRequest CreateCardAsync(int cardGuid, CardViewConfiguration config,
            System.Action<CardView> onCardLoaded)
        {
            return CreateCardAsync(cardGuid, config, RootView, onCardLoaded);
        }

        public ResourceLoadRequest CreateCardAsync(int cardGuid, CardViewConfiguration config, GameObject parentGameObjectDuringCreation,
            System.Action<CardView> onCardLoaded)
        {
            CardAssetsTask task = Binder.GetInstance<CardAssetsTask>();
            task.Configure(config, cardGuid, parentGameObjectDuringCreation);
            // The listener is attached before Start, so the callback is in place even if
            // completion is dispatched during Start.
            task.CompleteSignal.AddListener(onCardLoaded);
            return task.Start();
        }
    }
}
