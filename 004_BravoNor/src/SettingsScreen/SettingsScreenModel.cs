/*
 * A shared flag that ShowSettingsButtonView sets before opening settings and that
 * SettingsTabViewMediator reads to decide whether to show the account-info button.
 */
namespace BravoNor.SettingsScreen
{
    public class SettingsScreenModel
    {
        public bool ShowIdentitySettingsButton;
    }
}
