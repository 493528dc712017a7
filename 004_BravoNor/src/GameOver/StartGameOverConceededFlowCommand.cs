/*
 * Game-over flow variant for a conceded match, reported as lost and conceded.
 */
namespace BravoNor.GameOver
{
    public class StartGameOverConceededFlowCommand : StartGameOverFlowCommand
    {
        protected override bool WasGameWon()
        {
            return false;
        }

        protected override bool WasGameConceeded()
        {
            return true;
        }
    }
}
