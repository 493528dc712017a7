using BravoNor.Application;
using BravoNor.Utilities;

namespace BravoNor.AutomationServer
{
    /// <summary>
    /// Starts the automation server at launch on the port the setting "automationServerPort" names
    /// (a player pref), so a client on this machine can drive the app. Without that setting no
    /// server is started.
    /// </summary>
    public class StartAutomationServerCommand : HeroesCommand
    {
        public const string AUTOMATION_SERVER_PORT_KEY = "automationServerPort";

        [Inject]
        public AutomationServerControllerInterface AutomationServerController { private get; set; }

        [Inject]
        public PlayerPrefsProvider PlayerPrefsProvider { private get; set; }

        public override void Execute()
        {
            int port = PlayerPrefsProvider.GetInt(AUTOMATION_SERVER_PORT_KEY, 0);
            if (port > 0)
            {
                AutomationServerController.StartServer(port);
            }
        }
    }
}
