/*
 * Contract for any object whose work runs through one parameterless Execute call.
 */
namespace BravoNor.Engine.Utilities
{
	public interface IExecutable
	{
		void Execute();
	}
}
