/*
 * Gathers board objects under the game view and drives per-frame updates. When told to, it moves
 * the scene's BoardViewComponent and every BoardElement under this view's transform and registers
 * each one with the injected context. It then has the injected assigners fill in player data and
 * lane data. Each Unity frame, it advances the effect animation queue and then the input state
 * holder.
 */
using UnityEngine;
using strange.extensions.context.api;

namespace BravoNor.Game
{
    public class GameView: strange.extensions.mediation.impl.View
    {
        [Inject(ContextKeys.CONTEXT)]
        public IContext Context { private get; set; }

        [Inject]
        public LaneDataAssigner LaneDataAssigner { private get; set; }

        [Inject]
        public PlayerDataAssigner PlayerDataAssigner { private get; set; }

        [Inject]
        public EffectAnimationQueue EffectAnimationQueue { private get; set; }

        [Inject]
        public GameInputStateHolder GameInputStateHolder { private get; set; }

        /// <summary>
        /// The board goes first, then its elements. Both steps search the whole scene, so they only
        /// find objects that already exist when this runs.
        /// </summary>
        public void ReparentBoards()
        {
            ReparentBoard();
            ReparentBoardElements();
        }

        private void ReparentBoard()
        {
            var boardView = GameObject.FindObjectOfType<BoardViewComponent>();
            // If no BoardViewComponent is found, the method returns and registers nothing. Setting
            // transform.parent keeps the board's world position.
            if (boardView != null)
            {
                boardView.transform.parent = transform;
                Context.AddView(boardView);
            }
        }
        private void ReparentBoardElements()
        {
            var boardElements = GameObject.FindObjectsOfType<BoardElement>();
            foreach (var boardElement in boardElements)
            {
                boardElement.transform.parent = transform;
                // AddView hands each element to the Strange context after it has been moved under
                // this view.
                Context.AddView(boardElement);
            }
        }

        public void AssignViewData()
        {
            // Player data is assigned before lane data.
            PlayerDataAssigner.AssignPlayerData();
            LaneDataAssigner.AssignLaneData();
        }

        public void Update()
        {
            // The effect queue is updated before the input state holder on every frame.
            EffectAnimationQueue.Update();
            GameInputStateHolder.Update();
        }
    }
}
