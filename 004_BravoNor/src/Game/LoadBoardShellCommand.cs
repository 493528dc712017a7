/*
 * Additively loads the BoardShell scene, whose name is fixed.
 */
namespace BravoNor.Game
{
	public class LoadBoardShellCommand : LoadSceneCommand
	{
		protected override string GetSceneName()
		{
			return "BoardShell";
		}
	}
}
