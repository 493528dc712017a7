/*
 * Holds three const object names, for the main shell and the plants and zombies shells; the values
 * compile into callers.
 */
namespace BravoNor.Game
{
    public static class BoardShellNames
    {
        public const string MAIN_SHELL_NAME = "BoardShell";
        public const string PLANTS_SHELL_NAME = "PlantsShell";
        public const string ZOMBIES_SHELL_NAME = "ZombiesShell";
    }
}
