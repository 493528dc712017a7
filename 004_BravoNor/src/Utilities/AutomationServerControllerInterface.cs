
/*
 * Starts an automation server on a given port and sends it text messages.
 */
namespace BravoNor.Utilities
{
	public interface AutomationServerControllerInterface
	{
		void StartServer(int port);

		void SendMessage(string message);
	}
}
