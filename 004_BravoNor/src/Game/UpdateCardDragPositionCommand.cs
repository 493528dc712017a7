/*
 * Command that copies the injected drag position into the shared drag model, so the model holds
 * the latest value after each run.
 */
using BravoNor.Application;
using UnityEngine;

namespace BravoNor.Game
{
    public class UpdateCardDragPositionCommand : HeroesCommand
    {
        [Inject]
        public Vector3 DragPosition { private get; set; }

        [Inject]
        public DragModel DragModel { private get; set; }

        public override void Execute()
        {
            DragModel.DragPosition = DragPosition;
        }
    }
}
