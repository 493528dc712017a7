/*
 * Controls player interaction with one lane. It is given a lane view, an overlay controller and a
 * highlight provider, and has Start, Stop and Cancel calls. GetOrderAt maps a screen point to a
 * lane slot, which may be Invalid.
 */
using UnityEngine;
using BravoNor.Engine;

namespace BravoNor.Game
{
    public interface LaneInteractionController
    {
        void SetView(LaneViewComponent view);

        void SetOverlayController(LaneCombatOverlayController controller);

        void SetHighlightProvider(LaneViewElementProvider viewElementProvider);

        void Start();

        void Stop();

        void Cancel();

        LaneUIPosition GetOrderAt(Vector2 position);
    }
}
