/*
 * No-op automation server controller: StartServer and SendMessage take their arguments and do
 * nothing.
 */
namespace BravoNor.Utilities
{
    public class DummyAutomationServerController : AutomationServerControllerInterface
    {
        public void StartServer(int port)
        {
        }

        public void SendMessage(string message)
        {
        }
    }
}
