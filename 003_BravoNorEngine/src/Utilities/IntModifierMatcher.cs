/*
 * Predicate contract that decides whether a given IntModifier meets the implementer's criteria.
 */
using BravoNor.Engine.Components.Data;

namespace BravoNor.Engine.Utilities
{
	public interface IntModifierMatcher
	{
		bool Matches(IntModifier modifier);
	}
}
