/*
 * Screen-swap contract: SetupNextScreen places the incoming screen, then Start performs the swap.
 */
using BravoNor.Core.Data;
using BravoNor.Engine.Data;

namespace BravoNor.ProgressionScreen
{
    public interface ProgressionScreenTransition
    {
        void SetupNextScreen();
        void Start();
    }
}
