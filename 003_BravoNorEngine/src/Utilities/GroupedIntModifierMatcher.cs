/*
 * Matches modifiers whose GroupId equals the id given at construction. The comparison is ordinal
 * string equality, so a null id matches only a null id.
 */
using BravoNor.Engine.Components.Data;

namespace BravoNor.Engine.Utilities
{
	public class GroupedIntModifierMatcher : IntModifierMatcher
	{
		private readonly string GroupId;
		
		public GroupedIntModifierMatcher( string groupId )
		{
			GroupId = groupId;
		}
		
		public bool Matches( IntModifier modifier )
		{
			return GroupId == modifier.GroupId;
		}
	}
}
