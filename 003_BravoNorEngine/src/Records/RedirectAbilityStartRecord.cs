

/*
 * Data-bag record of a redirected ability starting, keeping the original source id.
 */
namespace BravoNor.Engine.Records
{
    public class RedirectAbilityStartRecord : DataBagRecord
    {
        public RedirectAbilityStartRecord()
        {
            RecordType = RecordType.RedirectAbilityStart;
        }

        public int OriginalSourceId
        {
            // Read with GetInt, so it is 0, not -1, when unset.
            get { return GetInt( RecordKey.OriginalSourceId ); }
            set { SetValue( RecordKey.OriginalSourceId, value ); }
        }
    }
}
