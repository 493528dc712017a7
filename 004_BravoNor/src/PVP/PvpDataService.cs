/*
 * Holds the player's PvpData in memory. It loads the data lazily through the persister on first
 * access. It also remembers the value that the last update replaced and announces every update
 * through PvpDataChangedSignal.
 */
using BravoNor.Engine.Dtos;

namespace BravoNor.PVP
{
	public class PvpDataService
	{
		[Inject] public PvpDataPersister Persister {private get; set;}
		[Inject] public PvpDataChangedSignal PvpDataChangedSignal { private get; set; }

		private PvpData CachedDataField;
		private PvpData PreviousData;

		private PvpData CachedData
		{
			get
			{
				// The first read calls LoadOrCreate. Later reads return the same cached object
				// until an update replaces it.
				if (null == CachedDataField)
				{
					CachedDataField = Persister.LoadOrCreate();
				}
				return CachedDataField;
			}
			set
			{
				CachedDataField = value;
			}
		}

		public virtual PvpData GetPvpData()
		{
			return CachedData;
		}

		public virtual void SavePvpData()
		{
			PvpData data = GetPvpData();
			Persister.Write(data);
		}

		public virtual void UpdatePvpData(PvpData newData)
		{
			// Reading CachedData here can trigger the first load. So the previous value is the
			// persisted data, not null.
			PreviousData = CachedData;
			CachedData = newData;
			Persister.Write(newData);
			PvpDataChangedSignal.Dispatch();
		}

		public virtual PvpData GetPreviousPvpData()
		{
			// Before any update, there is no previous value, so this returns the current data.
			return PreviousData ?? CachedData;
		}
	}
}
