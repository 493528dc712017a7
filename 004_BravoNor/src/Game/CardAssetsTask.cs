/*
 * Loads the separate assets that make up one card view, assembles them into the card shell, and
 * reports the finished view through CompleteSignal. Configure must run first, since it sets the
 * card data and configuration that Start reads to decide which asset tasks to create. Start wraps
 * all created tasks in a cancellable request and starts them. Each completion is checked until
 * every task reports loaded; then the pieces are attached to the shell, in-game effects are
 * precached if configured, and the view is activated and dispatched. Cancel reaches the tasks only
 * while loading is still in progress.
 */
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Game
{
    public class CardAssetsTask
    {
        /// <summary>
        /// Holds every task added by Start, shell first; the completion check and view assembly
        /// both walk this list.
        /// </summary>
        readonly List<LoadAssetTask> Tasks = new List<LoadAssetTask>();
        public readonly Signal<CardView> CompleteSignal = new Signal<CardView>();

        /// <summary>
        /// Always created by Start; its view is the shell that the other pieces attach to.
        /// </summary>
        private CardShellAssetTask CardShellAssetTask;
        private int CardGuid;

        private CardViewConfiguration CardViewConfiguration;
        private LoadAssetTaskTrackingResourceLoadRequest ResourceLoadRequest;
        private CardData CardData;
        private GameObject ParentGameObject;

        public CardAssetsTask()
        {
        }

        [Inject]
        public CardDataProvider CardDataProvider { private get; set; }

        [Inject]
        public ResourceLoader ResourceLoader { private get; set; }

        [Inject]
        public GameObjectInstantiator GameObjectInstantiator { private get; set; }

        [Inject]
        public ResourceCache ResourceCache { private get; set; }

        public void Configure( CardViewConfiguration config, int cardGuid, GameObject parentGameObjectDuringCreation )
        {
            SetCardGuid( cardGuid );
            SetConfiguration( config );
            ParentGameObject = parentGameObjectDuringCreation;
        }

        void SetCardGuid( int cardGuid )
        {
            CardGuid = cardGuid;
            CardData = CardDataProvider.GetCardData( CardGuid );
        }

        void SetConfiguration( CardViewConfiguration config )
        {
            CardViewConfiguration = config;
        }

        public ResourceLoadRequest Start()
        {
            // The request is created before any AddTask call, because AddTask registers each task
            // with it.
            ResourceLoadRequest = new LoadAssetTaskTrackingResourceLoadRequest();
            CardShellAssetTask = AddNewCardShellAssetTask();

            if( CardViewConfiguration.CardBack ) {
                AddNewCardBackAssetTask();
            }

            if( CardViewConfiguration.Avatar ) {
                AddNewCardAvatarAssetTask();
            }

            if( CardViewConfiguration.Frame ) {
                AddNewCardFrameAssetTask();
            }

            if( CardViewConfiguration.TargetIcon ) {
                AddNewTargetIconAssetTask();
            }

            // Gravestones load only when the configuration asks for them and the card belongs to
            // the Zombies faction.
            if( CardViewConfiguration.Gravestone && ShouldAddGravestone() ) {
                AddNewGravestoneAssetTask();
            }

            if( CardViewConfiguration.InHandSprite ) {
                AddNewInHandSpriteAssetTask();
            }

            StartAllTasks();
            return ResourceLoadRequest;
        }

        bool ShouldAddGravestone()
        {
            return CardData.Faction == FactionType.Zombies;
        }

        CardShellAssetTask AddNewCardShellAssetTask()
        {
            CardShellAssetTask task = new CardShellAssetTask();
            AddTask( task );
            return task;
        }

        void AddNewCardAvatarAssetTask()
        {
            string primaryPath = "Prefabs/Cards/" + CardData.PrefabName;
            // The backup template depends on card kind: fighters fall back to Template_Fighter,
            // all others to Template_OneTimeEffect.
            string backupPath = CardData.IsFighter ? "Prefabs/Cards/Template_Fighter" : "Prefabs/Cards/Template_OneTimeEffect";
            AddTask( new CardAvatarAssetTask( primaryPath, backupPath ) );
        }

        private void AddNewCardBackAssetTask()
        {
            AddTask( new CardBackAssetTask( CardData ) );
        }

        private void AddNewCardFrameAssetTask()
        {
            string assetPath = "Prefabs/CardFrames/" + CardData.BaseId;
            AddTask( new CardFrameAssetTask( assetPath ) );
        }

        private void AddNewTargetIconAssetTask()
        {
            AddTask( new TargetIconAssetTask() );
        }

        private void AddNewGravestoneAssetTask()
        {
            AddTask( new GravestoneAssetTask() );
        }

        private void AddNewInHandSpriteAssetTask()
        {
            // Looks up the card's color to choose which sprite holder prefab path to load.
            CardData cardData = CardDataProvider.GetCardData( CardGuid );
            string assetPath = CardViewConstants.GetCardSpriteHolderAssetPathForColor( cardData.Color );
            AddTask( new CardInHandFromHolderAssetTask( CardGuid, assetPath ) );
        }

        public void Cancel()
        {
            // Null before Start and after all tasks complete, so cancelling then does nothing.
            if( ResourceLoadRequest != null ) {
                ResourceLoadRequest.Cancel();
            }
        }

        void AddTask( LoadAssetTask task )
        {
            // Each task gets the shared parent object and the injected services before it is
            // tracked and later started.
            task.ParentGameObject = ParentGameObject;
            task.GameObjectInstantiator = GameObjectInstantiator;
            task.ResourceCache = ResourceCache;
            task.ResourceLoader = ResourceLoader;
            Tasks.Add( task );

            ResourceLoadRequest.AddLoadAssetTask( task );
        }

        void StartAllTasks()
        {
            // The listener is attached before Start, so a task that finishes immediately is still
            // counted.
            foreach( LoadAssetTask task in Tasks ) {
                task.CompleteSignal.AddListener( HandleTaskComplete );
                task.Start();
            }
        }

        void HandleTaskComplete( LoadAssetTask task )
        {
            // Each task is handled once; its listener is removed when its completion arrives.
            task.CompleteSignal.RemoveListener( HandleTaskComplete );

            if( AllTasksAreComplete() ) {
                // Cleared first so that Cancel no longer reaches tasks that have already loaded.
                ResourceLoadRequest = null;

                AssembleView();

                if( CardViewConfiguration.InGameEffects ) {
                    // Precache calls back when it is done, so the view is activated only after the
                    // in-game effect assets are cached.
                    CardShellAssetTask.GetView().Precache( ResourceCache, NotifyCardAndCallerOfCompletion );
                }
                else {
                    NotifyCardAndCallerOfCompletion();
                }
            }
        }

        private bool AllTasksAreComplete()
        {
            foreach( LoadAssetTask task in Tasks ) {
                if( !task.IsLoadComplete() ) {
                    return false;
                }
            }
            return true;
        }

        void AssembleView()
        {
            CardView view = CardShellAssetTask.GetView();

            foreach( LoadAssetTask task in Tasks ) {
                // Only tasks that provide a shell piece attach anything; the type test skips all
                // others.
                CardShellPieceProvider cardShellProvider = task as CardShellPieceProvider;

                if( cardShellProvider != null ) {
                    cardShellProvider.AddAssetToCardShell( view );
                }
            }
        }

        void NotifyCardAndCallerOfCompletion()
        {
            // Activates the shell, passes it the card data, then hands the view to CompleteSignal
            // listeners.
            CardView view = CardShellAssetTask.GetView();
            view.GetGameObject().SetActive( true );
            view.OnCardLoaded( CardData );
            CompleteSignal.Dispatch( view );
        }

        /// <summary>
        /// The request returned to Start's caller keeps the tasks, so cancelling it cancels every
        /// one of them and marks the request as canceled.
        /// </summary>
        class LoadAssetTaskTrackingResourceLoadRequest : ResourceLoadRequest
        {
            readonly List<LoadAssetTask> TrackedTasks = new List<LoadAssetTask>();
            bool Canceled = false;

            public void AddLoadAssetTask( LoadAssetTask task )
            {
                TrackedTasks.Add( task );
            }

            public void Cancel()
            {
                foreach( LoadAssetTask task in TrackedTasks ) {
                    task.Cancel();
                }
                Canceled = true;
            }

            public bool IsCanceled()
            {
                return Canceled;
            }
        }
    }
}
