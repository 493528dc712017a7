/*
 * Lists the settings screen tabs, with Default as the first value.
 */
namespace BravoNor.SettingsScreen
{
    public enum SettingsTab
    {
        Default,
        Settings,
        Help
    }
}
