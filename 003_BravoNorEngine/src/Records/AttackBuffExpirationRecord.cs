/*
 * Reports that an entity's attack modifiers expired and how much its attack changed as a result.
 * Returning an instance to the pool resets it to EntityId -1 and AttackDelta 0. The debug text
 * formats the id through a formatter that the caller can pass in, which defaults to plain
 * invariant digits.
 */
using BravoNor.Engine.Utilities;

namespace BravoNor.Engine.Records
{
	public class AttackBuffExpirationRecord : Record, Poolable
	{
		private const string DESCRIPTION = "Entity {0} had attack modifiers expire, changing its attack by {1}";

		public int EntityId = -1;
		public int AttackDelta;

		public void HandleReturnToPool( InstanceManager instanceManager )
		{
			EntityId = -1;
			AttackDelta = 0;
		}

		public string ToDebugString()
		{
			return ToDebugString(DefaultEntityStringFormatter.Instance);
		}

		public string ToDebugString( EntityStringFormatter entityFormatter )
		{
			return string.Format( DESCRIPTION, entityFormatter.Convert( EntityId ), AttackDelta );
		}
	}
}
