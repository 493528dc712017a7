using BravoNor.Game;

namespace BravoNor.Common
{
	/// <summary>
	/// An effect animation that acts on a card view and exposes it (for the sound of the effect).
	/// </summary>
	public interface CardViewProvider
	{
		CardView CardView { get; }
	}
}
