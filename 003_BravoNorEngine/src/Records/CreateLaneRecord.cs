/*
 * Data-bag record announcing a new lane, holding the lane's id and an asset id.
 */
using System;


namespace BravoNor.Engine.Records
{
    public class CreateLaneRecord : DataBagRecord
    {
        public CreateLaneRecord()
        {
            RecordType = RecordType.CreateLane;
        }

        public int LaneId
        {
            get { return GetEntityId( RecordKey.LaneId ); }
            set { SetValue( RecordKey.LaneId, value ); }
        }

        public string AssetId
        {
            // An asset id that was never stored reads as an empty string rather than null.
            get { return GetValue( RecordKey.AssetId, String.Empty ); }
            set { SetValue( RecordKey.AssetId, value ); }
        }
    }
}
