/*
 * Starts the pack opening overlay flow with a single call.
 */
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.Identity;

namespace BravoNor.PackOpening
{
    public interface PackOpeningOverlayViewFlowController
    {
        void StartFlow();
    }
}
