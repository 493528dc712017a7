/*
 * A data-bag record whose constructor only tags it as AbilityGranted.
 */
namespace BravoNor.Engine.Records
{
	public class AbilityGrantedRecord : DataBagRecord
	{
		public AbilityGrantedRecord()
		{
			RecordType = RecordType.AbilityGranted;
		}
	}
}
