/*
 * Game-over flow variant for a match that was lost without conceding.
 */
namespace BravoNor.GameOver
{
    public class StartGameOverLostFlowCommand : StartGameOverFlowCommand
    {
        protected override bool WasGameWon()
        {
            return false;
        }

        protected override bool WasGameConceeded()
        {
            return false;
        }
    }
}
