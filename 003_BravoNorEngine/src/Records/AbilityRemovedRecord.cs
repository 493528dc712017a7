/*
 * A data-bag record whose constructor only tags it as AbilityRemoved.
 */
namespace BravoNor.Engine.Records
{
	public class AbilityRemovedRecord : DataBagRecord
	{
		public AbilityRemovedRecord()
		{
			RecordType = RecordType.AbilityRemoved;
		}
	}
}
