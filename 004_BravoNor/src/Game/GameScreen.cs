/*
 * A loadable screen that keeps the game root found among its instantiated prefabs and sends its
 * screen-ready notification once the game view fires the ready signal. It starts the game after
 * the screen transition finishes. StartWaitingForView attaches the ready listener, OnScreenLoaded
 * arms a one-time start flag, and OnScreenTransitionComplete detaches the listener and consumes
 * the flag. OnDestroy tells the root the game is removed, unloads levels and clears the resource
 * cache.
 */
using BravoNor.Common;
using UnityEngine;

namespace BravoNor.Game
{
    public class GameScreen : PrefabListLoadableScreen
    {
        private bool NeedsToStartGame;
        private BaseGameRoot GameRoot;

        [Inject]
        public GameReadySignal ReadySignal { private get; set; }

        [Inject]
        public LevelLoader LevelLoader { private get; set; }

        [Inject]
        public ResourceCache ResourceCache { private get; set; }
        
        public GameScreen()
        {
            EnableTouchScript = true;
        }
        
        protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
        {
            var gameRoot = instantiatedObject.GetComponent<BaseGameRoot>();
            // Only a prefab carrying a BaseGameRoot sets the stored root; other prefabs leave it
            // untouched.
            if (null != gameRoot)
            {
                GameRoot = gameRoot;
            }
        }

        public void StartWaitingForView()
        {
            ReadySignal.AddListener(HandleViewReady);
        }

        private void HandleViewReady()
        {
            SendScreenReadyNotification();
        }

        public override void OnScreenLoaded()
        {
            NeedsToStartGame = true;
        }

        public override void OnScreenTransitionComplete()
        {
            // Detached here so ready signals fired after the transition no longer resend the
            // screen-ready notification.
            ReadySignal.RemoveListener(HandleViewReady);
            // The flag lets the start signal go out once per load, even if the transition
            // completes again.
            if (NeedsToStartGame)
            {
                // Relies on one of the prefabs having supplied a game root; GameRoot is otherwise
                // unset.
                GameRoot.SendStartGameSignal();
                NeedsToStartGame = false;
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            GameRoot.SendGameRemovedSignal();
            LevelLoader.UnloadAllLevels();
            ResourceCache.Clear();
        }
    }
}
