/*
 * Game-over flow variant for a won match, reported as won and not conceded.
 */
namespace BravoNor.GameOver
{ 
    public class StartGameOverWonFlowCommand : StartGameOverFlowCommand
    {
        protected override bool WasGameWon()
        {
            return true;
        }

        protected override bool WasGameConceeded()
        {
            return false;
        }
    }
}
