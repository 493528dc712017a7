/*
 * Draws a debug entry tree into a debug menu, and can be disabled.
 */
namespace BravoNor.Utilities
{

	public interface DebugRenderer
	{
		void DrawTree(DebugMenuComponent menu, DebugEntryNode root);
		void Disable();
	}
}
